/// <summary>
/// 星座的起止日期
/// </summary>
public class XingZuoTime
{
    public int month0;
    public int day0;
    public int month1;
    public int day1;

    /// <summary>
    /// month0/day0 mark the start of the range and month1/day1 its end. The values are stored
    /// unchecked.
    /// </summary>
    public XingZuoTime(int _month0, int _day0, int _month1, int _day1)
    {
        this.month0 = _month0;
        this.day0 = _day0;
        this.month1 = _month1;
        this.day1 = _day1;
    }
}
