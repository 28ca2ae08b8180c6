/// <summary>
/// 称呼
/// </summary>
public enum ChengHuType
{
    /// <summary>
    /// Negative means no relation. GetChengHu returns "???" for it instead of reading a name table.
    /// </summary>
    ChengHuType_null = -1,
    /// <summary>
    /// Values 0..19 index the chenghu_en and chenghu_cn tables in order.
    /// </summary>
    ChengHuType_father = 0,//父亲
    ChengHuType_mother = 1,//母亲
    ChengHuType_Advanced_father = 2,//继父
    ChengHuType_Advanced_mother = 3,//继母
    ChengHuType_elder_brother = 4,//哥哥
    ChengHuType_elder_sister = 5,//姐姐
    ChengHuType_young_brother = 6,//弟弟
    ChengHuType_young_sister = 7,//妹妹
    ChengHuType_zilv = 12,//子女（8..11 为祖父母）
    ChengHuType_wife = 13,//妻子
    ChengHuType_husband = 14,//丈夫
    ChengHuType_sizilv = 15,//私生子女
    ChengHuType_dixiaqingren = 16,//地下情人
    ChengHuType_boyfriend = 17,//男朋友
    ChengHuType_girlfriend = 18,//女朋友
    ChengHuType_self = 19,//自己
    /// <summary>
    /// These aliases share values with the members above, so a switch cannot list an alias and its
    /// target together.
    /// </summary>
    ChengHuType_dad = ChengHuType_father,
    ChengHuType_mom = ChengHuType_mother,
    ChengHuType_gege = ChengHuType_elder_brother,
    ChengHuType_jiejie = ChengHuType_elder_sister,
    ChengHuType_didi = ChengHuType_young_brother,
    ChengHuType_meimei = ChengHuType_young_sister,
    ChengHuType_qizi = ChengHuType_wife,
    ChengHuType_zhangfu = ChengHuType_husband
}
