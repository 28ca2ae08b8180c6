// 替身：代替 Unity UI 的 UnityEngine.UI.ColorBlock（按钮各状态的颜色）。
namespace UnityEngine.UI
{
    public struct ColorBlock
    {
        public Color normalColor { get; set; }

        public Color highlightedColor { get; set; }

        public Color pressedColor { get; set; }

        public Color disabledColor { get; set; }

        public float colorMultiplier { get; set; }
    }
}
