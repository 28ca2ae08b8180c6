/// <summary>
/// 界面关闭/刷新回调
/// </summary>
public delegate void CommonCloseDelegate(int type);
