public static class PeopleName
{
    public static int RandomSurName()
    {
        return 0;
    }

    public static int RandomName(bool sex)
    {
        return 0;
    }

    public static string GetSurName(int id)
    {
        return string.Empty;
    }

    public static string GetName(bool sex, int id)
    {
        return string.Empty;
    }
}
