/// <summary>
/// 偶遇花费
/// </summary>
public struct OuYuCost
{
    public int jiuhuicost;//酒会
    public int jiubacost;//酒吧
    public int malucost;//马路
    public int needtili;//体力
}
