/// <summary>
/// 宠物类型
/// </summary>
public enum PetsType
{
    /// <summary>
    /// Values run 0..19. The pet market draws from PetsType_tianyuanquan through PetsType_zhu
    /// inclusive.
    /// </summary>
    PetsType_tianyuanquan = 0,
    PetsType_hashiqi = 1,
    PetsType_jinmao = 2,
    PetsType_songshu = 3,
    PetsType_tuzi = 4,
    PetsType_mangshe = 5,
    PetsType_mao = 6,
    PetsType_wugui = 7,
    PetsType_cangying = 8,
    PetsType_konglong = 9,
    PetsType_laohu = 10,
    PetsType_mazha = 11,
    PetsType_ji = 12,
    PetsType_laoshu = 13,
    PetsType_long = 14,
    PetsType_ma = 15,
    PetsType_niu = 16,
    PetsType_wenzi = 17,
    PetsType_xiezi = 18,
    PetsType_zhu = 19
}
