// 替身：代替 Unity UI 的 UnityEngine.UI.Graphic。不渲染；SetVerticesDirty/SetAllDirty 立即用保存顶点的 VertexHelper 调 OnPopulateMesh。
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        private Color m_Color = Color.white;
        private readonly VertexHelper m_VertexHelper = new VertexHelper();

        public virtual Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public virtual void SetAllDirty()
        {
            SetVerticesDirty();
        }

        public virtual void SetVerticesDirty()
        {
            OnPopulateMesh(m_VertexHelper);
        }

        /// <summary>
        /// Unity builds a quad from the rect here, but this stub only clears.
        /// </summary>
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
        }
    }
}
