/// <summary>
/// 游戏事件基类
/// </summary>
public class GameEvent
{
    //开始日期
    public int BeginDay { get; set; }
    //结束日期 -1:当天结束
    public int EndDay { get; set; }
    public GameEventType EventType { get; set; }
    public EventPriority Priority { get; set; }
    //事件结束
    public bool IsDone { get; set; }

    //没有开始日期的事件当天发生
    public GameEvent()
    {
        BeginDay = Game.GameDataManager.Day;
        EndDay = -1;
        Priority = EventPriority.medium;
    }

    public GameEvent(int beginTime)
    {
        BeginDay = beginTime;
        EndDay = -1;
        Priority = EventPriority.medium;
    }

    /// <summary>
    /// 事件更新
    /// </summary>
    /// <returns>true:事件进行中</returns>
    public virtual bool Update(int day)
    {
        return false;
    }

    //持续天数
    public int GetDuration()
    {
        // EndDay -1, which both constructors set, is below any non-negative BeginDay and so counts
        // as one day; BeginDay 40 and EndDay 42 give 3.
        if (EndDay < BeginDay)
        {
            return 1;
        }
        return EndDay - BeginDay + 1;
    }

    //今天是事件的第几天 0:还没开始
    public int GetWhatDay(int day)
    {
        // BeginDay counts as day 1, so BeginDay 40 and day 42 give 3.
        if (day < BeginDay)
        {
            return 0;
        }
        return day - BeginDay + 1;
    }
}
