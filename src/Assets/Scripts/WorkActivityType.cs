/// <summary>
/// 工作活动
/// </summary>
public enum WorkActivityType
{
    activity_chifan = 0,//请吃饭
    activity_huilu = 1,//贿赂
    activity_paimapi = 2,//拍马屁
    activity_nuliwork = 3,//努力工作
    activity_lizhi = 4,//离职
    activity_uplvl = 5,//升职
    /// <summary>
    /// Counts the six real activities. activity_daishi is an alias of 0, so the two cannot be
    /// separate switch cases.
    /// </summary>
    max_value = 6,
    activity_daishi = activity_chifan
}
