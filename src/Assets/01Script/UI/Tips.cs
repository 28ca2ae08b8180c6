public static class Tips
{
    public static string GetTips()
    {
        return string.Empty;
    }
}
