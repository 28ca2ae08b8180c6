using UnityEngine;

public static class GlobaleData
{
    public static TimeInfo GetTimeInfo(int day)
    {
        return null;
    }

    public static int GetDaysByOffset(int a, int b)
    {
        return 0;
    }

    public static int GetBeginYear()
    {
        return 0;
    }

    public static string TimeToStr(int t)
    {
        return string.Empty;
    }

    public static int GetAdultAge()
    {
        return 0;
    }

    public static int GetTuiXiuAge()
    {
        return 0;
    }

    public static int GetWorkAge()
    {
        return 0;
    }

    public static int GotoSchoolAgeLimit()
    {
        return 0;
    }

    public static int PeoAttrMax()
    {
        return 0;
    }

    public static int PetsAttrMax()
    {
        return 0;
    }

    public static long GetBaoMuCost(int type)
    {
        return 0;
    }

    public static string MoneySplit(long money)
    {
        return string.Empty;
    }

    public static string MoneySplit(string money)
    {
        return string.Empty;
    }

    public static float LinearFunc(float x0, float x1, float y0, float y1, float x)
    {
        return 0;
    }

    public static float NormalRand(float mean, float sd)
    {
        return 0;
    }

    public static void ResetRandSeed()
    {
    }

    public static Color GetNormalColor()
    {
        return default(Color);
    }

    public static Color GetRedColor()
    {
        return default(Color);
    }

    public static Color GetLanColor()
    {
        return default(Color);
    }

    public static Color GetDisableColor()
    {
        return default(Color);
    }

    public static string GetNormalColorHex()
    {
        return string.Empty;
    }

    public static string GetRedColorHex()
    {
        return string.Empty;
    }

    public static void QuitGame()
    {
    }

    public static string GetQQString()
    {
        return string.Empty;
    }

    public static string GetGameVersion()
    {
        return string.Empty;
    }

    public static string GetFileKey()
    {
        return string.Empty;
    }

    public static int GetFileOffset()
    {
        return 0;
    }

    public static string GetKeyString(int i)
    {
        return string.Empty;
    }

    public static int CDKLength()
    {
        return 0;
    }

    public static string GetServerStr(string str)
    {
        return string.Empty;
    }

    public static bool IsVaildCDK(int type, string cdk)
    {
        return false;
    }

    public static int GetCarSize()
    {
        return 0;
    }

    public static int GetShaTanSize()
    {
        return 0;
    }
}
