/// <summary>
/// 成就奖励类型
/// </summary>
public enum RewardType
{
    RewardType_money,//金钱
    RewardType_life//寿命
}
