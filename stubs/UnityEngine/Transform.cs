// 替身：代替 Unity 引擎的 UnityEngine.Transform（父子层级）。Find 找不到子节点时新建一个空的激活子节点，
// 代替场景里预先摆好的物体。
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();
        private Vector3 m_LocalScale = new Vector3(1, 1, 1);
        private Vector3 m_LocalEulerAngles;

        internal Transform()
        {
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set { m_LocalScale = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return m_LocalEulerAngles; }
            set { m_LocalEulerAngles = value; }
        }

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value); }
        }

        public int childCount
        {
            get { return m_Children.Count; }
        }

        public Transform GetChild(int index)
        {
            // An index out of range throws the list's ArgumentOutOfRangeException; Unity throws
            // its own "child out of bounds" exception.
            return m_Children[index];
        }

        public void SetParent(Transform parent)
        {
            if (ReferenceEquals(m_Parent, parent))
            {
                return;
            }
            if (!ReferenceEquals(m_Parent, null))
            {
                m_Parent.m_Children.Remove(this);
            }
            // Local scale and angles stay unchanged; Unity's SetParent by default adjusts them so
            // the world transform stays the same.
            m_Parent = parent;
            if (!ReferenceEquals(parent, null))
            {
                parent.m_Children.Add(this);
            }
            PlayerLoop.SyncTree(m_GameObject);
        }

        public Transform Find(string n)
        {
            Transform cur = this;
            string[] parts = n.Split('/');
            for (int i = 0; i < parts.Length; i++)
            {
                Transform next = null;
                for (int j = 0; j < cur.m_Children.Count; j++)
                {
                    if (cur.m_Children[j].m_GameObject.name == parts[i])
                    {
                        next = cur.m_Children[j];
                        break;
                    }
                }
                if (ReferenceEquals(next, null))
                {
                    next = new GameObject(parts[i]).transform;
                    next.SetParent(cur);
                }
                cur = next;
            }
            return cur;
        }

        public void SetAsLastSibling()
        {
            if (ReferenceEquals(m_Parent, null))
            {
                return;
            }
            m_Parent.m_Children.Remove(this);
            m_Parent.m_Children.Add(this);
        }
    }
}
