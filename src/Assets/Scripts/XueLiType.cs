/// <summary>
/// 学历
/// </summary>
public enum XueLiType
{
    XueLi_null = 0,//无
    XueLi_youeryuan = 1,//幼儿园
    XueLi_xiaoxue = 2,//小学
    XueLi_chuzhong = 3,//初中
    XueLi_gaozhong = 4,//高中
    XueLi_daxue = 5,//大学
    /// <summary>
    /// Alias of XueLi_null (0), so it compares equal to no education.
    /// </summary>
    XueLi_chengzhong = XueLi_null
}
