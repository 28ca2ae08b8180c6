/// <summary>
/// 宠物属性变化
/// </summary>
public class PetsAttrInfo
{
    /// <summary>
    /// Pairs an attribute with num, the size of its change.
    /// </summary>
    public PetsAttr petsAttr;
    public float num;
}
