/// <summary>
/// 工作条件类型
/// </summary>
public enum WorkTermType
{
    /// <summary>
    /// Values 0..6 are cast straight to PeoAttr in WorkInfo.IsFuHeTerm, so their order must match
    /// PeoAttr.
    /// </summary>
    WorkTermType_qs = 0,
    WorkTermType_zs = 1,
    WorkTermType_yz = 2,
    WorkTermType_lx = 3,
    WorkTermType_jk = 4,
    WorkTermType_ms = 5,//（6 为心情）
    WorkTermType_xueli = 7,//学历
    WorkTermType_age = 8,//年龄
    WorkTermType_zhishi = 9,//知识等级
    WorkTermType_manyidu = 10,//老板满意度
    /// <summary>
    /// The eight values 11..18 follow YunDongType order, and WorkInfo maps them by subtracting this
    /// value.
    /// </summary>
    WorkTermType_yundong_FIRST = 11,//运动等级 11..18
    WorkTermType_yundong_LAST = 18
}
