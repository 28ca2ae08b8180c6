/// <summary>
/// 事件类型
/// </summary>
public enum GameEventType
{
    /// <summary>
    /// Members have no explicit values, so each one's number is its position from zero, and
    /// inserting a member shifts every later number.
    /// </summary>
    event_bornevent,
    event_manyuejiu,
    event_jidusettle,
    event_linghuaqian,
    event_kaixuetips,
    event_guangjie,
    event_zhengchong,
    event_dushu,
    event_selfBirthday,
    event_fatherbirthday,
    event_motherbirthday,
    event_parentschaojia,
    event_bitrhChild,
    event_childbiye,
    event_childkaixuetips,
    event_selfAdult,
    event_parentstuixiu,
    event_childgetlover,
    event_childgetspouce
}
