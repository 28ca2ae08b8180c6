/// <summary>
/// 提示类型
/// </summary>
public enum LogType
{
    /// <summary>
    /// good shows the text in dark grey, error in GlobaleData's red.
    /// </summary>
    LogType_good,
    LogType_error
}
