// 替身：代替 Unity UI 的 UnityEngine.UI.VertexHelper（保存顶点，不生成网格）。
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class VertexHelper
    {
        private readonly List<UIVertex> m_Vertices = new List<UIVertex>();

        public void Clear()
        {
            m_Vertices.Clear();
        }

        /// <summary>
        /// Unlike Unity, no triangle indices are added.
        /// </summary>
        public void AddUIVertexQuad(UIVertex[] verts)
        {
            m_Vertices.AddRange(verts);
        }

        public void AddUIVertexTriangleStream(List<UIVertex> verts)
        {
            m_Vertices.AddRange(verts);
        }
    }
}
