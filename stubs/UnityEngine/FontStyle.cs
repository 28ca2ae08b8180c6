// 替身：代替 Unity 引擎的 UnityEngine.FontStyle。
namespace UnityEngine
{
    public enum FontStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldAndItalic = 3
    }
}
