/// <summary>
/// 播放一次激励视频的请求和结果
/// </summary>
public class PalyAdsInfo
{
    /// <summary>
    /// ProduceUI acts only on AdsState_playOk. Any other state leaves the upgrade uncharged.
    /// </summary>
    public AdsState adsState;
    public PalyAdsCallBack palyAdsCallBack;
}
