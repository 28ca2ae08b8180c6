/// <summary>
/// 工作类型（顺序即工作名表下标）
/// </summary>
public enum WorkType
{
    /// <summary>
    /// 0 means no job. FindWork replaces it without comparing wages. WorkType_none has the same
    /// value.
    /// </summary>
    WorkType_null = 0,//无业
    WorkType_chushi = 1,
    WorkType_yibangongren = 2,
    WorkType_xiaoxuelaoshi = 3,
    WorkType_chuzhonglaoshi = 4,
    WorkType_gaozhonglaoshi = 5,
    WorkType_daxuelaoshi = 6,
    WorkType_daxuejiaoshou = 7,
    WorkType_hushi = 8,
    WorkType_yisheng = 9,
    WorkType_xiaoshourenyuan = 10,
    WorkType_xiaoshoujingli = 11,
    WorkType_bumenjingli = 12,
    WorkType_chengxuyuan = 13,
    WorkType_youxicehua = 14,
    WorkType_meigong = 15,
    WorkType_siji = 16,
    WorkType_putonggongwuyuan = 17,
    WorkType_qingjiegong = 18,
    WorkType_fuwuyuan = 19,
    WorkType_kuaiji = 20,
    WorkType_jingcha = 21,
    workType_jianhuangshi = 22,
    workType_zhubo = 23,
    workType_yanyuan = 24,
    /// <summary>
    /// From here on, FindWork skips these types and RefreshPlayerWorkList gives them no level,
    /// since they depend on the player's sport level.
    /// </summary>
    workType_paobu = 25,//运动员
    workType_xiangqi = 26,
    workType_weiqi = 27,
    workType_wushu = 28,
    workType_pingpang = 29,
    workType_yujia = 30,
    workType_puke = 31,
    workType_majiang = 32,
    work_youeryuanlaoshi = 33,//表外的工作（没有对应的工作）
    work_daxueliyuanzhang = 34,
    WorkType_kaoshi = 35,
    WorkType_lizhi = 36,
    WorkType_none = WorkType_null
}
