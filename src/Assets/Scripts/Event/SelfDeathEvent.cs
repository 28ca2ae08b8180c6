public class SelfDeathEvent : GameEvent
{
    public SelfDeathEvent()
    {
    }
}
