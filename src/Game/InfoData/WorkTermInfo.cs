/// <summary>
/// 工作条件
/// </summary>
public class WorkTermInfo
{
    public WorkTermType worktermtype;
    public int num;

    /// <summary>
    /// Stores the term type and num as given. num is read according to worktermtype.
    /// </summary>
    public WorkTermInfo(WorkTermType type, int _num)
    {
        this.worktermtype = type;
        this.num = _num;
    }
}
