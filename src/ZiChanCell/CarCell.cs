/// <summary>
/// 车
/// </summary>
public class CarCell
{
    public string name;
    public string des;
    /// <summary>
    /// The price is read only through Price(), while name and des are public fields.
    /// </summary>
    private long price;

    public CarCell(string _name, string _des, long _price)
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
