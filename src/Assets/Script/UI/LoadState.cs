/// <summary>
/// 加载状态
/// </summary>
public enum LoadState
{
    /// <summary>
    /// MainUI moves ready to ing when the time check succeeds, then ing to finish in Update at
    /// 100%.
    /// </summary>
    LoadState_ready,
    LoadState_ing,
    LoadState_finish
}
