/// <summary>
/// 人物属性变化
/// </summary>
public class PeoAttrInfo
{
    public PeoAttr peoAttr;
    public float num;

    /// <summary>
    /// Stores the attribute and amount as passed, without checking either.
    /// </summary>
    public PeoAttrInfo(PeoAttr attr, float _num)
    {
        this.peoAttr = attr;
        this.num = _num;
    }
}
