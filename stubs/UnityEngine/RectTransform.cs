// 替身：代替 Unity 引擎的 UnityEngine.RectTransform（UI 矩形）。没有布局计算；
// 场景替身里每个矩形默认是一屏大小（竖屏 1080×1920），轴心居中。
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public enum Axis
        {
            Horizontal = 0,
            Vertical = 1
        }

        private Vector2 m_AnchoredPosition;
        private Vector2 m_SizeDelta = new Vector2(1080, 1920);

        internal RectTransform()
        {
        }

        public Rect rect
        {
            get { return new Rect(-m_SizeDelta.x / 2, -m_SizeDelta.y / 2, m_SizeDelta.x, m_SizeDelta.y); }
        }

        public Vector2 anchoredPosition
        {
            get { return m_AnchoredPosition; }
            set { m_AnchoredPosition = value; }
        }

        public Vector2 sizeDelta
        {
            get { return m_SizeDelta; }
            set { m_SizeDelta = value; }
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            // Stores the size as sizeDelta; in Unity the two match only when the anchors coincide.
            if (axis == Axis.Horizontal)
            {
                m_SizeDelta.x = size;
            }
            else
            {
                m_SizeDelta.y = size;
            }
        }
    }
}
