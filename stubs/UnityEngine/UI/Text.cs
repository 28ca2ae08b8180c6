// 替身：代替 Unity UI 的 UnityEngine.UI.Text。没有字体排版：preferredHeight = 行数 × 固定行高。
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        // 替身的固定行高
        private const float LineHeight = 30f;

        private string m_Text = "";

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }

        public FontStyle fontStyle { get; set; }

        public virtual float preferredHeight
        {
            get
            {
                if (m_Text.Length == 0)
                {
                    return 0f;
                }
                // Example: "a\nb" gives 2 × 30 = 60; no width wrapping, unlike Unity.
                return m_Text.Split('\n').Length * LineHeight;
            }
        }
    }
}
