/// <summary>
/// 日期信息（一年360天，一月30天，一季度90天）
/// </summary>
public class TimeInfo
{
    /// <summary>
    /// The calendar is uniform, so a quarter always spans exactly three 30-day months.
    /// </summary>
    public int year;
    public int month;
    public int day;
    public int jidu;//第几季度 1..4
    public int jiduday;//季度的第几天 1..90
    public int totalDay;
}
