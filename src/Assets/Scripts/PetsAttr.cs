/// <summary>
/// 宠物属性
/// </summary>
public enum PetsAttr
{
    /// <summary>
    /// Four pet attributes numbered 0..3 in this fixed order.
    /// </summary>
    PetsAttr_zs = 0,//智商
    PetsAttr_yz = 1,//颜值
    PetsAttr_jk = 2,//健康
    PetsAttr_xq = 3//心情
}
