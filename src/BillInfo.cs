/// <summary>
/// 账单
/// </summary>
public struct BillInfo
{
    public BillType billtype;
    public long money;
}
