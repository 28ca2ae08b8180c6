/// <summary>
/// 账单类型
/// </summary>
public enum BillType
{
    /// <summary>
    /// Each value is the index into the billType name table in PeopleInfoEnum, so values must stay
    /// contiguous from 0.
    /// </summary>
    BillType_dailylife = 0,//日常开销
    BillType_wages = 1,//工资
    BillType_bonus = 2,//奖金
    BillType_xuefei = 3,//学费
    BillType_othershouru = 4,//其他收入
    BillType_naifen = 5//奶粉钱
}
