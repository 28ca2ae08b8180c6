/// <summary>
/// 播放广告结束回调
/// </summary>
public delegate void PalyAdsCallBack(PalyAdsInfo info);
