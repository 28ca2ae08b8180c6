/// <summary>
/// 网络时间状态
/// </summary>
public enum TimeState
{
    /// <summary>
    /// MainUI ignores init, continues loading on success, and shows a retry box on fail.
    /// </summary>
    state_init,
    state_success,
    state_fail
}
