public static class WordFilter
{
    public static bool filter(string input, out string output, int a, bool b, bool c, string d)
    {
        output = input;
        return false;
    }
}
