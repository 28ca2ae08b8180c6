/// <summary>
/// 成就奖励
/// </summary>
public struct RewardInfo
{
    /// <summary>
    /// Decides how rewardvalue is read; it is a long so large money sums fit.
    /// </summary>
    public RewardType type;
    public long rewardvalue;//金钱或寿命（月）
}
