/// <summary>
/// 其他游戏
/// </summary>
public enum GameType
{
    GameType_kjxxl,
    GameType_kjxxl2,
    GameType_yibixiao,
    GameType_litijihe6,
    GameType_lifangqishi,
    GameType_heibaidiedai,
    GameType_liusemipan,
    GameType_renshengzhilu,
    GameType_fanhkuaiguiwei,
    GameType_zhixingyingjkiu,
    GameType_shuzimiti,
    /// <summary>
    /// Its value, 11, equals the number of games listed before it.
    /// </summary>
    GameType_count
}
