/// <summary>
/// 广告播放结果
/// </summary>
public enum AdsState
{
    /// <summary>
    /// Result handed to the PlayAds callback. Only playOk counts as a watched ad.
    /// </summary>
    AdsState_playOk,
    AdsState_playError,
    AdsState_close
}
