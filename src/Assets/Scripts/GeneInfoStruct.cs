/// <summary>
/// 基因名称和描述
/// </summary>
public class GeneInfoStruct
{
    public string name;
    public string des;

    /// <summary>
    /// Stores name and des only. The GeneType argument is not kept.
    /// </summary>
    public GeneInfoStruct(GeneType _type, string _name, string _des)
    {
        this.name = _name;
        this.des = _des;
    }
}
