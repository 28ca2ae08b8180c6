/// <summary>
/// 领养条件
/// </summary>
public struct LingYangTerm
{
    /// <summary>
    /// Minimum values the player must reach to adopt. LingYangUI.InitLingYangTerm fills them.
    /// </summary>
    public int age;
    public int liangxin;
    public int jiankang;
    public int wages;
}
