/// <summary>
/// 工作活动名称和描述
/// </summary>
public class WorkActivityStruct
{
    public string name;
    public string des;

    /// <summary>
    /// Stores name and des only. The WorkActivityType argument is not kept.
    /// </summary>
    public WorkActivityStruct(WorkActivityType _type, string _name, string _des)
    {
        this.name = _name;
        this.des = _des;
    }
}
