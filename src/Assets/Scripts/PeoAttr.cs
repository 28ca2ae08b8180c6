/// <summary>
/// 人物属性（顺序即属性名表下标）
/// </summary>
public enum PeoAttr
{
    PeoAttr_qs = 0,//情商
    PeoAttr_zs = 1,//智商
    PeoAttr_yz = 2,//颜值
    PeoAttr_lx = 3,//良心
    PeoAttr_jk = 4,//健康
    PeoAttr_ms = 5,//名声
    PeoAttr_xq = 6,//心情
    /// <summary>
    /// PeoAttr_count, max_count and PeoAttr_E all equal 7; PeoAttrName maps 7 to unkonwstr.
    /// </summary>
    PeoAttr_count = 7,//属性个数
    max_count = PeoAttr_count,
    PeoAttr_E = PeoAttr_count
}
