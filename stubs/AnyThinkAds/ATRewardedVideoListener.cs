// 替身：代替 AnyThink(TopOn) 广告 SDK 的激励视频回调接口 AnyThinkAds.Api.ATRewardedVideoListener。
namespace AnyThinkAds.Api
{
    public interface ATRewardedVideoListener
    {
        void onRewardedVideoAdLoaded(string placementId);

        void onRewardedVideoAdLoadFail(string placementId, string code, string message);

        void onRewardedVideoAdPlayStart(string placementId, ATCallbackInfo callbackInfo);

        void onRewardedVideoAdPlayEnd(string placementId, ATCallbackInfo callbackInfo);

        void onRewardedVideoAdPlayFail(string placementId, string code, string message);

        void onRewardedVideoAdPlayClosed(string placementId, bool isReward, ATCallbackInfo callbackInfo);

        void onRewardedVideoAdPlayClicked(string placementId, ATCallbackInfo callbackInfo);

        void onReward(string placementId, ATCallbackInfo callbackInfo);
    }
}
