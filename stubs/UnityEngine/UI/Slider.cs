// 替身：代替 Unity UI 的 UnityEngine.UI.Slider（值限制在最小与最大之间）。
namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        private float m_MinValue = 0f;
        private float m_MaxValue = 1f;
        private float m_Value;

        public float minValue
        {
            get { return m_MinValue; }
            set { m_MinValue = value; this.value = m_Value; }
        }

        public float maxValue
        {
            get { return m_MaxValue; }
            set { m_MaxValue = value; this.value = m_Value; }
        }

        public float value
        {
            get { return m_Value; }
            // No onValueChanged fires here; Unity's Slider raises it when the value changes.
            set { m_Value = Mathf.Max(m_MinValue, Mathf.Min(m_MaxValue, value)); }
        }
    }
}
