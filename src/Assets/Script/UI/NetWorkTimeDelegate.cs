/// <summary>
/// 获取网络时间回调
/// </summary>
public delegate void NetWorkTimeDelegate(TimeState state);
