using System.Xml;

public class GameEventManager
{
    public void InitInfo()
    {
    }

    public void AddGameEvent(GameEvent e)
    {
    }

    public void RemoveAllEvent()
    {
    }

    public bool UpdateEvent(int day)
    {
        return false;
    }

    public void JiDuBeginSettlementt()
    {
    }

    public string Save()
    {
        return string.Empty;
    }

    public void Open(XmlElement elm)
    {
    }
}
