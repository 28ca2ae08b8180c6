/// <summary>
/// 事件优先级
/// </summary>
public enum EventPriority
{
    low,
    medium
}
