/*
 * Checks that every text id and event id, grouped by how many format arguments its caller passes,
 * has a non-blank entry in both languages and formats with that many arguments. The tables hold
 * comma-separated ids and ranges. ForEachId expands them and passes each id with its argument
 * count to AssertFilled. The theory switches LANG and LC_ALL to pick the language and restores
 * them afterwards.
 */
using System;
using Xunit;

// 文本表: 调用处用到的每个编号都有中英文文本, 并且按调用处传入的参数个数格式化
public class LgManagerTests
{
    // 下标 = 调用处 string.Format 传入的参数个数 (0 为直接显示)
    static readonly string[] lgIds = new string[]
    {
        "4-5,10-11,14,16,21-30,32,34-35,37-39,41-42,47-48,64,69,71,74-75,78,82-84,87,93-94,97-100,102-105,110,112-119,122-123,127,143-150,152,159-162,165-166,173,187,191-197,199,201-202,205-207,221-223,226-228,230,234-237,241,245,247,250,252,257-258,272-274,276-279,281-284,288,290-294,300-301,303-304,307,311-312,314-317,320,328-330,333,335-337,344,346-347,354-367,375-384,386,390,394,421,426,434-435,441-442,445,451,454-455,457-461,463-465,467-472,478-479,481-485,488-491,494-496,498-500,504-505,507,515-516,519-543,546-555,558-569,572-575,577-589,591-596",
        "36,95,111,120,163-164,169,172,175,177-181,224-225,229,243-244,246,249,253-255,286-287,289,298-299,305-306,308-309,318,340,345,349-352,368,372,374,415,424-425,427,444,452,466,474,480,497,501-502,508,513-514",
        "13,20,77,170,174,176,189-190,198,200,220,231,248,251,256,280,285,302,310,319,331-332,334,348,369,373,411-412,433,462,473,476,486-487,493,503,506,597",
        "19,33,76,101,151,158,171,203,232,242,327,385,453,512",
        "313,353,456",
        "",
        "",
        "",
        "492",
    };

    /// <summary>
    /// Event descriptions, indexed the same way by argument count.
    /// </summary>
    static readonly string[] eventIds = new string[]
    {
        "15-19,21-29,32-34,36,38,41-46",
        "5-6,10,13-14,20,31,35,37,39-40,47",
        "4,11-12,30",
        "9,48",
        "3",
        "0",
        "1-2",
        "7-8",
    };

    static void ForEachId(string[] table, Action<int, int> check)
    {
        // The table index itself is the argument count, so empty strings only reserve a count.
        for (int count = 0; count < table.Length; count++)
        {
            // Empty entries are dropped, so an empty row gives no ids.
            foreach (string part in table[count].Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                // A part without a dash is a single id: "36" runs from 36 to 36, and "4-5" gives 4
                // and 5.
                string[] ends = part.Split('-');
                int last = int.Parse(ends[ends.Length - 1]);
                for (int id = int.Parse(ends[0]); id <= last; id++)
                {
                    check(id, count);
                }
            }
        }
    }

    // 格式化后不留下任何 {n}, 英文表里没有汉字
    static void AssertFilled(string text, int count, bool english, string what)
    {
        Assert.False(string.IsNullOrWhiteSpace(text), what);
        // Placeholders <0>, <1> and so on fill each {n}; a {n} beyond the count makes
        // string.Format throw, and any brace left over fails the check.
        object[] args = new object[count];
        for (int i = 0; i < count; i++)
        {
            args[i] = "<" + i + ">";
        }
        string shown = count == 0 ? text : string.Format(text, args);
        Assert.False(shown.Contains("{"), what + ": " + shown);
        if (english)
        {
            // The English check looks for CJK unified ideographs in the raw text.
            Assert.False(Array.Exists(text.ToCharArray(), c => '\u4e00' <= c && c <= '\u9fff'), what + ": " + text);
        }
    }

    [Theory]
    [InlineData("zh_CN.UTF-8", false)]
    [InlineData("en_US.UTF-8", true)]
    public void EveryUsedTextFormatsWithItsArguments(string lang, bool english)
    {
        TestGame.Start();
        // The old values are kept so the finally block restores them even if an assertion fails.
        string oldLang = Environment.GetEnvironmentVariable("LANG");
        string oldAll = Environment.GetEnvironmentVariable("LC_ALL");
        Environment.SetEnvironmentVariable("LANG", lang);
        Environment.SetEnvironmentVariable("LC_ALL", lang);
        try
        {
            // Confirms the environment setting actually switched the game's language before the
            // texts are checked.
            Assert.Equal(english, Game.Instance.IsEnglish());
            ForEachId(lgIds, (id, count) => AssertFilled(LgManager.GetLgById(id), count, english, "text " + id));
            ForEachId(eventIds, (id, count) => AssertFilled(LgManager.GetEventDes(id), count, english, "event " + id));
        }
        finally
        {
            Environment.SetEnvironmentVariable("LANG", oldLang);
            Environment.SetEnvironmentVariable("LC_ALL", oldAll);
        }
    }
}
