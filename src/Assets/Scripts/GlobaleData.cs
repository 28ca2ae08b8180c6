/*
 * Static game-wide helpers. They cover a 360-day calendar with 30-day months and 90-day quarters,
 * age limits and stat caps. They also give money text with thousands separators, linear
 * interpolation, a normal random draw, UI colours and save-file constants. Day numbers start at 1.
 */
using UnityEngine;

public static class GlobaleData
{
    //一年360天 一个月30天 一个季度90天，第1天是第1年1月1日
    const int yeardays = 360;
    const int monthdays = 30;
    const int jidudays = 90;

    //获取时间信息
    public static TimeInfo GetTimeInfo(int day)
    {
        // Day 1 is year 1, month 1, day 1. Day 100 gives month 4 day 10, quarter 2 day 10. Day 361
        // starts year 2.
        int d = day - 1;
        int yearday = d % yeardays;
        TimeInfo info = new TimeInfo();
        info.totalDay = day;
        info.year = d / yeardays + 1;
        info.month = yearday / monthdays + 1;
        info.day = d % monthdays + 1;
        info.jidu = yearday / jidudays + 1;
        info.jiduday = d % jidudays + 1;
        return info;
    }

    //相对某天偏移若干天
    public static int GetDaysByOffset(int day, int offset)
    {
        return day + offset;
    }

    //游戏开始的年份
    public static int GetBeginYear()
    {
        return 2000;
    }

    //倒计时 分:秒
    public static string TimeToStr(int seconds)
    {
        // 125 seconds gives "02:05". Minutes are not capped at 59.
        return string.Format("{0:D2}:{1:D2}", seconds / 60, seconds % 60);
    }

    //成年年龄
    public static int GetAdultAge()
    {
        return 18;
    }

    //退休年龄
    public static int GetTuiXiuAge()
    {
        return 60;
    }

    //可以工作的年龄
    public static int GetWorkAge()
    {
        return 18;
    }

    //上幼儿园的年龄 (幼儿园1年，6岁上小学)
    public static int GotoSchoolAgeLimit()
    {
        return 5;
    }

    //人物属性上限
    public static int PeoAttrMax()
    {
        return 300;
    }

    //宠物属性上限
    public static int PetsAttrMax()
    {
        return 100;
    }

    //保姆每月费用 1..4档
    public static long GetBaoMuCost(int type)
    {
        // Index 0 costs nothing. A type outside 0..4 throws.
        long[] costs = new long[] { 0, 2000, 5000, 10000, 20000 };
        return costs[type];
    }

    //金额加千分位
    public static string MoneySplit(long money)
    {
        return MoneySplit(money.ToString());
    }

    public static string MoneySplit(string money)
    {
        // The sign is split off so commas count digits only: -1234567 gives -1,234,567.
        string sign = string.Empty;
        if (money.StartsWith("-"))
        {
            sign = "-";
            money = money.Substring(1);
        }
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        for (int i = 0; i < money.Length; i++)
        {
            if (0 < i && (money.Length - i) % 3 == 0)
            {
                sb.Append(',');
            }
            sb.Append(money[i]);
        }
        return sign + sb.ToString();
    }

    //过 (x0,y0) (x1,y1) 两点的直线在 x 处的值，不截断
    public static float LinearFunc(float x0, float x1, float y0, float y1, float x)
    {
        // Extrapolates past both points. For (16, 0.3) and (50, 0.02), x 33 gives 0.16.
        return y0 + (y1 - y0) * (x - x0) / (x1 - x0);
    }

    //正态分布随机数
    public static float NormalRand(float mean, float sd)
    {
        // Box-Muller transform. u1 is kept above zero so Log never sees 0.
        double u1 = Mathf.Max(1.0f - UnityEngine.Random.Range(0f, 1f), 0.000001f);
        double u2 = UnityEngine.Random.Range(0f, 1f);
        double z = System.Math.Sqrt(-2.0 * System.Math.Log(u1)) * System.Math.Cos(2.0 * System.Math.PI * u2);
        return (float)(mean + z * sd);
    }

    //InitState(seed) 之后用时钟重新设种子
    public static void ResetRandSeed()
    {
        // Ticks is cast to int, keeping only its low 32 bits.
        UnityEngine.Random.InitState((int)System.DateTime.Now.Ticks);
    }

    //颜色
    public static Color GetNormalColor()
    {
        // 0..255 channels are divided down to the 0..1 range Color uses.
        return new Color(50, 150, 80, 255) / 255;
    }

    public static Color GetRedColor()
    {
        return new Color(230, 60, 60, 255) / 255;
    }

    public static Color GetLanColor()
    {
        return new Color(60, 130, 230, 255) / 255;
    }

    public static Color GetDisableColor()
    {
        return new Color(160, 160, 160, 255) / 255;
    }

    public static string GetNormalColorHex()
    {
        return "#329650";
    }

    public static string GetRedColorHex()
    {
        return "#E63C3C";
    }

    //退出游戏
    public static void QuitGame()
    {
        Application.Quit();
    }

    //官方QQ群: 群号不在文件里
    public static string GetQQString()
    {
        return string.Empty;
    }

    public static string GetGameVersion()
    {
        return "1.0.0";
    }

    //存档密钥 (DES 取前8个字符)
    public static string GetFileKey()
    {
        return "kakaku_sims";
    }

    //存档尾部长度: "\n<tail  time=\"md5\"/>\n</kakaku>"
    public static int GetFileOffset()
    {
        return 59;
    }

    //本机编号的显示
    public static string GetKeyString(int index)
    {
        return index.ToString("D8");
    }

    //机器码长度
    public static int CDKLength()
    {
        return 8;
    }

    //激活码由制作方服务器生成，规则不在本地：这里只回显机器码
    public static string GetServerStr(string str)
    {
        return str;
    }

    //激活码校验规则在制作方，本地不认任何激活码
    public static bool IsVaildCDK(int index, string cdk)
    {
        return false;
    }

    //车的数量
    public static int GetCarSize()
    {
        return LgManager.carinfo_en.Length;
    }

    //沙滩的数量
    public static int GetShaTanSize()
    {
        return LgManager.shataninfo_en.Length;
    }
}
