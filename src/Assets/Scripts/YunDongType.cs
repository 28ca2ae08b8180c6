/// <summary>
/// 运动类型
/// </summary>
public enum YunDongType
{
    /// <summary>
    /// Order must match WorkType 25..32 and WorkTermType 11..18, which are mapped by offset.
    /// </summary>
    YunDongType_paobu = 0,//跑步
    YunDongType_xiangqi = 1,//象棋
    YunDongType_weiqi = 2,//围棋
    YunDongType_wugong = 3,//武术
    YunDongType_pingpangqiu = 4,//乒乓球
    YunDongType_yujia = 5,//瑜伽
    YunDongType_puke = 6,//打牌
    YunDongType_majiang = 7//麻将
}
