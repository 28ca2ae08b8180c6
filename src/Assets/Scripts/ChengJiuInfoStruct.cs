/// <summary>
/// 成就名称和描述
/// </summary>
public class ChengJiuInfoStruct
{
    public string name;
    public string des;

    /// <summary>
    /// Keeps only the name and description. The ChengJiuType argument is not stored.
    /// </summary>
    public ChengJiuInfoStruct(ChengJiuType _type, string _name, string _des)
    {
        this.name = _name;
        this.des = _des;
    }
}
