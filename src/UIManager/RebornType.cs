/// <summary>
/// 重生方式
/// </summary>
public enum RebornType
{
    RebornType_newlife,//新的人生
    RebornType_jicheng,//继承
    RebornType_fuhuo//复活
}
