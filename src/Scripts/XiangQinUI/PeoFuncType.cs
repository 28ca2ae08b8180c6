/// <summary>
/// 交往操作
/// </summary>
public enum PeoFuncType
{
    yuehui,//约会
    qingmi,//亲密
    lihun,//离婚
    qiuhun,//求婚
    fenshou,//分手
    biaobai,//表白
    del//删除
}
