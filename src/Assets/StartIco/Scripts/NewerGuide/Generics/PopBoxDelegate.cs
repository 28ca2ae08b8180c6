/// <summary>
/// 弹框按钮回调，返回 BOX_RET_RE 的值
/// </summary>
public delegate int PopBoxDelegate(int type);
