/// <summary>
/// 管理器接口
/// </summary>
public interface IGameManager
{
    void InitInfo();
}
