/// <summary>
/// 宠物名称和描述
/// </summary>
public class PetsInfoStruct
{
    public string name;
    public string des;

    /// <summary>
    /// Stores name and des only. The PetsType argument is not kept.
    /// </summary>
    public PetsInfoStruct(PetsType _type, string _name, string _des)
    {
        this.name = _name;
        this.des = _des;
    }
}
