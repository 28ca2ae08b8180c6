/// <summary>
/// 房产类型
/// </summary>
public enum FangChanType
{
    /// <summary>
    /// Every member has an explicit value, from 0 to 17 with no gaps, which makes eighteen house
    /// types.
    /// </summary>
    FangChanType_taoyi = 0,
    FangChanType_taoer = 1,
    FangChanType_taosan = 2,
    FangChanType_taosi = 3,
    FangChanType_xinghe = 4,
    FangChanType_taohuayuan = 5,
    FangChanType_guojishengtai = 6,
    FangChanType_yuanshanxiaouan = 7,
    FangChanType_feicuiwan = 8,
    FangChanType_meiguiyuan = 9,
    FangChanType_qushuifenghe = 10,
    FangChanType_jiuquhe = 11,
    FangChanType_changtanyuanlu = 12,
    FangChanType_tianyuanmuge = 13,
    FangChanType_jinxiuxian = 14,
    FangChanType_aerle = 15,
    FangChanType_zhongjuntianxi = 16,
    FangChanType_nanshanyuanzi = 17
}
