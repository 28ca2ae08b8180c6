public class GameEvent
{
    public int BeginDay { get; set; }
    public int EndDay { get; set; }
    public GameEventType EventType { get; set; }
    public bool IsDone { get; set; }
    public EventPriority Priority { get; set; }

    public GameEvent()
    {
    }

    public GameEvent(int beginTime)
    {
    }

    public virtual bool Update(int day)
    {
        return false;
    }

    public int GetDuration()
    {
        return 0;
    }

    public int GetWhatDay(int day)
    {
        return 0;
    }
}
