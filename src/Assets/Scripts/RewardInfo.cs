/// <summary>
/// 成就奖励
/// </summary>
public struct RewardInfo
{
    public RewardType type;
    public int rewardvalue;//金钱或寿命（年）
}
