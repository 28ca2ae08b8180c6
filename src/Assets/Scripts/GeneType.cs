/// <summary>
/// 基因类型（顺序即基因表下标）
/// </summary>
public enum GeneType
{
    GeneType_qs = 0,//情商
    GeneType_zs = 1,//智商
    GeneType_yz = 2,//颜值
    GeneType_lx = 3,//良心
    GeneType_jk = 4,//健康
    GeneType_ms = 5,//名声
    GeneType_xq = 6,//心情
    GeneType_cs = 7,//长寿
    GeneType_birthgirl = 8,//生女孩
    GeneType_birthboy = 9,//生男孩
    GeneType_birth_2 = 10,//双胞胎
    GeneType_birth_3 = 11,
    GeneType_birth_4 = 12,
    GeneType_birth_5 = 13,
    GeneType_birth_6 = 14,
    GeneType_birth_7 = 15,
    GeneType_birth_8 = 16,
    /// <summary>
    /// GeneType_hs and GeneType_fzl alias the first and last birth genes, bounding the inclusive
    /// range 8..16.
    /// </summary>
    GeneType_hs = GeneType_birthgirl,//生育基因的起止
    GeneType_fzl = GeneType_birth_8
}
