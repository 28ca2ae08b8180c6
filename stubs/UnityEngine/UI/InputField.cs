// 替身：代替 Unity UI 的 UnityEngine.UI.InputField。
namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        private string m_Text = "";

        public string text
        {
            get { return m_Text; }
            // No validation, unlike Unity.
            set { m_Text = value ?? ""; }
        }
    }
}
