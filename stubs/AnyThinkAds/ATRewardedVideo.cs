// 替身：代替 AnyThink(TopOn) 广告 SDK 的 AnyThinkAds.Api.ATRewardedVideo。没有网络：
// 加载即成功（下一帧回调 onRewardedVideoAdLoaded），播放的是空白广告，看完即可领奖，之后须重新加载。
using System.Collections.Generic;
using UnityEngine;

namespace AnyThinkAds.Api
{
    public class ATRewardedVideo
    {
        private static readonly ATRewardedVideo s_Instance = new ATRewardedVideo();
        private ATRewardedVideoListener m_Listener;
        private readonly HashSet<string> m_Loaded = new HashSet<string>();

        public static ATRewardedVideo Instance
        {
            get { return s_Instance; }
        }

        public void setListener(ATRewardedVideoListener listener)
        {
            m_Listener = listener;
        }

        public void loadVideoAd(string placementId, Dictionary<string, string> pairs)
        {
            m_Loaded.Add(placementId);
            PlayerLoop.Post(delegate
            {
                if (m_Listener != null)
                {
                    m_Listener.onRewardedVideoAdLoaded(placementId);
                }
            });
        }

        public bool hasAdReady(string placementId)
        {
            return m_Loaded.Contains(placementId);
        }

        public void showAd(string placementId, Dictionary<string, string> pairs)
        {
            if (m_Listener == null)
            {
                return;
            }
            if (!m_Loaded.Remove(placementId))
            {
                m_Listener.onRewardedVideoAdPlayFail(placementId, "-1", "no ad ready");
                return;
            }
            ATCallbackInfo info = new ATCallbackInfo();
            // All four callbacks run in turn inside showAd, before it returns, whereas the real
            // SDK reports them as the video plays and is closed.
            m_Listener.onRewardedVideoAdPlayStart(placementId, info);
            m_Listener.onReward(placementId, info);
            m_Listener.onRewardedVideoAdPlayEnd(placementId, info);
            m_Listener.onRewardedVideoAdPlayClosed(placementId, true, info);
        }
    }
}
