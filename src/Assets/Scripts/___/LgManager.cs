public static class LgManager
{
    public static string GetLgById(int id)
    {
        return string.Empty;
    }

    public static string GetEventDes(int id)
    {
        return string.Empty;
    }

    public static string GetKeyValue(string key, string value)
    {
        return string.Empty;
    }

    public static string GetSex(bool sex)
    {
        return string.Empty;
    }

    public static string GetSex2(bool sex)
    {
        return string.Empty;
    }

    public static string GetSexSymbol(bool sex)
    {
        return string.Empty;
    }

    public static string GetJiDu(int jidu)
    {
        return string.Empty;
    }

    public static string GetTimeInfo(int day)
    {
        return string.Empty;
    }

    public static string GetLoverChengHu(bool sex)
    {
        return string.Empty;
    }

    public static string GetSpouseChengHu2(bool sex)
    {
        return string.Empty;
    }

    public static string GetArrow(int v)
    {
        return string.Empty;
    }

    public static string GetLvlStr(int lvl)
    {
        return string.Empty;
    }

    public static string AddHaoGanduStr(int v)
    {
        return string.Empty;
    }

    public static string RandomFatherBirthdayDes()
    {
        return string.Empty;
    }

    public static string RandomMontherBirthdayDes()
    {
        return string.Empty;
    }

    public static string RandomLeaveJobDes()
    {
        return string.Empty;
    }

    public static string RandomAcceptBiaoBaiDes()
    {
        return string.Empty;
    }

    public static string RandomRefuseBiaoBaiDes()
    {
        return string.Empty;
    }

    public static CarCell GetCarInfo(int index)
    {
        return null;
    }

    public static ShaTanCell GetShaTaninfo(int index)
    {
        return null;
    }
}
