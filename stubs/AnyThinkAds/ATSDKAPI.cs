// 替身：代替 AnyThink(TopOn) 广告 SDK 的 AnyThinkAds.Api.ATSDKAPI（自定义数据无处可送，不保存）。
using System.Collections.Generic;

namespace AnyThinkAds.Api
{
    public class ATSDKAPI
    {
        public static void setCustomDataForPlacementID(Dictionary<string, string> customData, string placementId)
        {
        }
    }
}
