/// <summary>
/// 学校类型
/// </summary>
public enum SchoolType
{
    /// <summary>
    /// This is the only negative value. XueLiType values sit one above the matching school, e.g.
    /// School_xiaoxue 1 and XueLi_xiaoxue 2.
    /// </summary>
    School_null = -1,//没上学
    School_youeryuan = 0,//幼儿园
    School_xiaoxue = 1,//小学
    School_chuzhong = 2,//初中
    School_gaozhong = 3,//高中
    School_daxue = 4//大学
}
