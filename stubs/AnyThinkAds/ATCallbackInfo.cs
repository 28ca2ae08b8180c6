// 替身：代替 AnyThink(TopOn) 广告 SDK 的 AnyThinkAds.Api.ATCallbackInfo（回调信息，游戏不读其内容）。
namespace AnyThinkAds.Api
{
    public class ATCallbackInfo
    {
    }
}
