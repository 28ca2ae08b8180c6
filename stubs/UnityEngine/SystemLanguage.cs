// 替身：代替 Unity 引擎的 UnityEngine.SystemLanguage（只列出用到的语言，数值同 Unity）。
namespace UnityEngine
{
    public enum SystemLanguage
    {
        Chinese = 6,
        English = 10,
        ChineseSimplified = 40,
        ChineseTraditional = 41,
        Unknown = 42
    }
}
