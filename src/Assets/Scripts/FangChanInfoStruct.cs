/// <summary>
/// 房产信息
/// </summary>
public class FangChanInfoStruct
{
    public long price;
    public int tili;
    public string name;
    public string des;

    /// <summary>
    /// Keeps price as a long, plus tili, name and description. The FangChanType is not stored.
    /// </summary>
    public FangChanInfoStruct(FangChanType _type, long _price, int _tili, string _name, string _des)
    {
        this.price = _price;
        this.tili = _tili;
        this.name = _name;
        this.des = _des;
    }
}
