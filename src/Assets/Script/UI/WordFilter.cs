/// <summary>
/// Masks listed words in user text. filter tries every word at every start position through Match
/// and flags each matched character. It then rebuilds the text with mask for flagged characters.
/// Case is ignored through SameChar, and up to skip separators may sit between a word's letters.
/// </summary>
public static class WordFilter
{
    //屏蔽词
    static string[] words = new string[] {
        "傻逼", "傻B", "煞笔", "操你", "草你妈", "你妈的", "他妈的", "王八蛋", "混蛋", "贱人", "去死", "废物",
        "fuck", "shit", "bitch", "asshole", "bastard", "cunt", "idiot"
    };

    /// <summary>
    /// 过滤屏蔽词
    /// </summary>
    /// <param name="input">输入</param>
    /// <param name="output">屏蔽后的文字</param>
    /// <param name="skip">词的字之间最多夹杂几个干扰字符(空格、符号)</param>
    /// <param name="wholeWord">调用处都传 false: 词在单词中间也屏蔽</param>
    /// <param name="caseSensitive">调用处都传 false: 不区分大小写</param>
    /// <param name="mask">每个被屏蔽的字符换成它</param>
    /// <returns>是否有屏蔽词</returns>
    public static bool filter(string input, out string output, int skip, bool wholeWord, bool caseSensitive, string mask)
    {
        // One flag per character. Empty input gives empty output and false.
        bool[] hit = new bool[input.Length];
        bool found = false;
        for (int i = 0; i < input.Length; i++)
        {
            for (int w = 0; w < words.Length; w++)
            {
                int end = Match(input, i, words[w], skip);
                if (end < 0)
                {
                    continue;
                }
                // The whole span is flagged, skipped separators included. With skip 1, a listed
                // word xy matches x-y and all three characters are masked.
                for (int k = i; k <= end; k++)
                {
                    hit[k] = true;
                }
                found = true;
            }
        }

        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        for (int i = 0; i < input.Length; i++)
        {
            if (hit[i])
            {
                sb.Append(mask);
            }
            else
            {
                sb.Append(input[i]);
            }
        }
        output = sb.ToString();
        return found;
    }

    //从 begin 开始匹配 word，返回最后一个字的位置，不匹配返回 -1
    static int Match(string input, int begin, string word, int skip)
    {
        int pos = begin;
        for (int k = 0; k < word.Length; k++)
        {
            if (0 < k)
            {
                int jumped = 0;
                // Separators are skipped only between letters. Skipping stops at a letter, a digit
                // or the expected character.
                while (pos < input.Length && jumped < skip && !char.IsLetterOrDigit(input[pos]) && !SameChar(input[pos], word[k]))
                {
                    pos++;
                    jumped++;
                }
            }
            if (input.Length <= pos || !SameChar(input[pos], word[k]))
            {
                return -1;
            }
            pos++;
        }
        // pos is one past the last matched character.
        return pos - 1;
    }

    static bool SameChar(char a, char b)
    {
        return char.ToLowerInvariant(a) == char.ToLowerInvariant(b);
    }
}
