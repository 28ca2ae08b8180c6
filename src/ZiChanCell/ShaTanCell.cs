/// <summary>
/// 沙滩别墅
/// </summary>
public class ShaTanCell
{
    public string name;
    public string des;
    /// <summary>
    /// The price stays private and is read only through Price(), while name and des are public
    /// fields.
    /// </summary>
    private long price;

    public ShaTanCell(string _name, string _des, long _price)
    {
        this.name = _name;
        this.des = _des;
        this.price = _price;
    }

    public long Price()
    {
        return price;
    }
}
