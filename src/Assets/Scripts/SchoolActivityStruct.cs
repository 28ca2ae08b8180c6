/// <summary>
/// 学校活动名称和描述
/// </summary>
public class SchoolActivityStruct
{
    public string name;
    public string des;

    /// <summary>
    /// Stores name and des only. The SchoolActivityType argument is not kept.
    /// </summary>
    public SchoolActivityStruct(SchoolActivityType _type, string _name, string _des)
    {
        this.name = _name;
        this.des = _des;
    }
}
