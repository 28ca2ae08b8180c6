/// <summary>
/// 激励视频管理 (AnyThink)
/// </summary>
public class AdsManager
{
    public static AdsManager Instance { get; private set; }

    private AdsCellInfoAnyThink adsCell = new AdsCellInfoAnyThink();
    private PalyAdsInfo curAdsInfo;         // 正在播放的广告请求

    public static void Init()
    {
        // Init must run before anything else. It creates the singleton and routes the ad cell's
        // play events into AdsEvent.
        Instance = new AdsManager();
        Instance.adsCell.myloadPlayEvent = Instance.AdsEvent;
    }

    // 加载广告
    public void Ready()
    {
        adsCell.LoadVideo();
    }

    public void PlayAds(PalyAdsInfo info)
    {
        // With no video ready, a new load starts and the request fails at once through its own
        // callback.
        if (!adsCell.IsReady())
        {
            adsCell.LoadVideo();
            info.adsState = AdsState.AdsState_playError;
            info.palyAdsCallBack(info);
            return;
        }
        // Only one pending request is held, so a second PlayAds before the event replaces it.
        curAdsInfo = info;
        adsCell.ShowVideo();
    }

    private void AdsEvent(AdsState state)
    {
        if (curAdsInfo == null)
        {
            return;
        }
        PalyAdsInfo info = curAdsInfo;
        // Cleared before the callback, so a repeated event finds nothing to answer.
        curAdsInfo = null;

        if (AdsState.AdsState_playOk == state)
        {
            //看完广告的次数
            Game.GameDataManager.ChengJiuM.PlayAdsCount++;
        }
        info.adsState = state;
        info.palyAdsCallBack(info);
    }
}
