/*
 * Wraps the AnyThink rewarded-video SDK for one placement and reports play results through a
 * delegate. LoadVideo registers a nested listener the first time it runs, attaches custom data,
 * and requests an ad unless a load is already pending. ShowVideo and IsReady pass the same
 * placement id straight to the SDK. The listener's callbacks write back into this object: they
 * clear isLoadIng when a load ends or an ad closes, start the next load on close, and forward play
 * failure, reward and close to myloadPlayEvent through LoadFinish.
 */
using System.Collections.Generic;
using AnyThinkAds.Api;
using UnityEngine;

public class AdsCellInfoAnyThink
{
    public AdsCellInfoAnyThink()
    {
            
    }

    /// <summary>
    /// Subscriber for play outcomes; while it is null, LoadFinish drops every result.
    /// </summary>
    public AdsCallBackDelegate myloadPlayEvent;

    

    /// <summary>
    /// Called only by the listener, on play failure, on reward and on close.
    /// </summary>
    public void LoadFinish(AdsState adsState)
    {
        if (myloadPlayEvent != null)
        {
            myloadPlayEvent(adsState);
        }
    }

    private static string mPlacementId_rewardvideo_all = "YOUR_REWARDED_VIDEO_PLACEMENT_ID";
    private static string showingScenario = "YOUR_SHOWING_SCENARIO_ID";

    public delegate void AdsCallBackDelegate(AdsState state);



    private ATCallbackListener callbackListener;

    /// <summary>
    /// Stops a second load request while one is pending. LoadVideo sets it, and the listener clears
    /// it on load success, load failure and ad close.
    /// </summary>
    public bool isLoadIng = false;

    public void LoadVideo()
    {
        // The listener is created and registered only once; its back reference lets SDK callbacks
        // reach this instance's flag and delegate.
        if (callbackListener == null)
        {
            callbackListener = new ATCallbackListener();
            callbackListener.adscellinfo = this;
            ATRewardedVideo.Instance.setListener(callbackListener);
        }

        var UserMap = new Dictionary<string, string>();
        UserMap.Add("placement_custom_key", "placement_custom");
        // Custom data is set on every call, even when the load request below is skipped.
        ATSDKAPI.setCustomDataForPlacementID(UserMap, mPlacementId_rewardvideo_all);
        var authorityInfoMap = new Dictionary<string, string>();
        authorityInfoMap.Add("UserId", "test_user_id");
        authorityInfoMap.Add("UserExtraData", "test_user_extra_data");
        // If neither load callback ever arrives, the flag stays true and later calls request
        // nothing.
        if (!isLoadIng)
        {
            ATRewardedVideo.Instance.loadVideoAd(mPlacementId_rewardvideo_all, authorityInfoMap);
            isLoadIng = true;
            Debug.Log("加载广告");
        }
    }

    public void ShowVideo()
    {
        Debug.Log("Developer show video....");

        var scenarioMap = new Dictionary<string, string>();
        scenarioMap.Add("Scenario", showingScenario);

        // Show is sent whether or not an ad is loaded; IsReady is the check for that.
        ATRewardedVideo.Instance.showAd(mPlacementId_rewardvideo_all, scenarioMap);

    }


    public bool IsReady()
    {
        var isready = ATRewardedVideo.Instance.hasAdReady(mPlacementId_rewardvideo_all);
        Debug.Log("Developer isReady video...." + isready);
        return isready;
    }

    /// <summary>
    /// Receives the SDK events for the registered placement. It relies on adscellinfo being set
    /// before registration, which LoadVideo does.
    /// </summary>
    private class ATCallbackListener : ATRewardedVideoListener
    {
        public AdsCellInfoAnyThink adscellinfo;

        public void onRewardedVideoAdLoaded(string placementId)
        {
            Debug.Log("Developer onRewardedVideoAdLoaded------");
            adscellinfo.isLoadIng = false;
        }

        public void onRewardedVideoAdLoadFail(string placementId, string code, string message)
        {
            Debug.Log("Developer onRewardedVideoAdLoadFail------:code" + code + "--message:" + message);
            adscellinfo.isLoadIng = false;
        }

        public void onRewardedVideoAdPlayStart(string placementId, ATCallbackInfo callbackInfo)
        {
            Debug.Log("Developer onRewardedVideoAdPlayStart------");
        }

        public void onRewardedVideoAdPlayEnd(string placementId, ATCallbackInfo callbackInfo)
        {
            Debug.Log("Developer onRewardedVideoAdPlayEnd------");
        }

        public void onRewardedVideoAdPlayFail(string placementId, string code, string message)
        {
            Debug.Log("Developer onRewardedVideoAdPlayFail------code:" + code + "---message:" + message);
            adscellinfo.LoadFinish(AdsState.AdsState_playError);
        }

        public void onRewardedVideoAdPlayClosed(string placementId, bool isReward, ATCallbackInfo callbackInfo)
        {
            // The flag is cleared first so that the LoadVideo call below can request the next ad
            // before subscribers learn of the close.
            adscellinfo.isLoadIng = false;
            adscellinfo.LoadVideo();
            adscellinfo.LoadFinish(AdsState.AdsState_close);
            Debug.Log("Developer onRewardedVideoAdPlayClosed------isReward:" + isReward);
        }

        public void onRewardedVideoAdPlayClicked(string placementId, ATCallbackInfo callbackInfo)
        {
            Debug.Log("Developer onRewardVideoAdPlayClicked------");
        }

        public void onReward(string placementId, ATCallbackInfo callbackInfo)
        {
            // A granted reward is reported to subscribers as AdsState_playOk.
            adscellinfo.LoadFinish(AdsState.AdsState_playOk);
            Debug.Log("Developer onReward------");
        }
    }
}
