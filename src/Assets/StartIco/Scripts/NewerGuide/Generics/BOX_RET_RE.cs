/// <summary>
/// 弹框回调的返回值
/// </summary>
public class BOX_RET_RE
{
    public const int BOX_RET_Close = 0;//关闭弹框
    public const int BOX_RET_NOClose = 1;//不关闭弹框
}
