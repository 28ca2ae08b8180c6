/// <summary>
/// 报告中的一行文字
/// </summary>
public struct ShowTextInfo
{
    public string showtext;
    public int style;
}
