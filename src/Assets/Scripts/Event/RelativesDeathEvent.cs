using BigInteger2;

public class RelativesDeathEvent : GameEvent
{
    public int targetPeoId;
    public BigInteger getmoney;
    public int peotype;

    public RelativesDeathEvent()
    {
    }
}
