// 替身：代替 Unity UI 的 UnityEngine.UI.ScrollRect。content 默认是子物体 "Content"；
// 设 normalizedPosition 时像 Unity 一样移动 content 的 anchoredPosition（内容顶端对齐）。
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        private RectTransform m_Content;
        private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

        public RectTransform content
        {
            get
            {
                if (ReferenceEquals(m_Content, null))
                {
                    m_Content = (RectTransform)transform.Find("Content");
                }
                return m_Content;
            }
            set { m_Content = value; }
        }

        public ScrollRectEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public Vector2 normalizedPosition
        {
            get
            {
                Rect view = ((RectTransform)transform).rect;
                Rect c = content.rect;
                Vector2 pos = content.anchoredPosition;
                float hidex = c.width - view.width;
                float hidey = c.height - view.height;
                return new Vector2(hidex > 0 ? -pos.x / hidex : 0f, hidey > 0 ? 1f - pos.y / hidey : 0f);
            }
            set
            {
                Rect view = ((RectTransform)transform).rect;
                Rect c = content.rect;
                float hidex = Mathf.Max(0f, c.width - view.width);
                float hidey = Mathf.Max(0f, c.height - view.height);
                // Nothing in this stub invokes onValueChanged, whereas Unity's ScrollRect raises
                // it in LateUpdate after the content moves.
                content.anchoredPosition = new Vector2(-hidex * value.x, hidey * (1f - value.y));
            }
        }
    }
}
