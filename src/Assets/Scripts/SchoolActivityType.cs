/// <summary>
/// 学校活动
/// </summary>
public enum SchoolActivityType
{
    /// <summary>
    /// Explicit values 0..19. activity_wuyin is outside the table, so the table covers
    /// activity_study through activity_yumaoqiu.
    /// </summary>
    activity_study = 0,
    activity_paiyipai = 1,
    activity_dahuilang = 2,
    activity_dunluobo = 3,
    activity_laoyinxiaoji = 4,
    activity_mutouren = 5,
    activity_zuomicang = 6,
    activity_diushoujuan = 7,
    activity_paomeizi = 8,
    activity_paoshuaige = 9,
    activity_tiaosheng = 10,
    activity_raokouling = 11,
    activity_caimiyu = 12,
    activity_tijianzi = 13,
    activity_dadanzu = 14,
    activity_changge = 15,
    activity_lanqiu = 16,
    activity_zuqiu = 17,
    activity_yumaoqiu = 18,
    activity_wuyin = 19//表外
}
