/// <summary>
/// 发布平台
/// </summary>
public enum MyPlatformType
{
    Platform_TapTap,
    Platform_Ios,
    Platform_haouyou,
    Platform_4399,
    /// <summary>
    /// Alias with the same value as Platform_TapTap.
    /// </summary>
    Platform_Tap = Platform_TapTap
}
