// 替身：代替 Unity 引擎的 UnityEngine.GameObject。每个物体的 transform 都是 RectTransform；
// 组件、激活状态与生命周期消息由 PlayerLoop（场景替身）驱动。
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        // 场景替身：此物体是为哪种字段类型而建的（防止循环填充）
        internal Type m_MadeFor;
        private readonly RectTransform m_Transform;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            m_Transform = new RectTransform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            PlayerLoop.Register(this);
        }

        public Transform transform
        {
            get { return m_Transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!m_ActiveSelf || m_Destroyed)
                {
                    return false;
                }
                Transform p = m_Transform.m_Parent;
                return ReferenceEquals(p, null) || p.m_GameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value || m_Destroyed)
            {
                return;
            }
            m_ActiveSelf = value;
            PlayerLoop.SyncTree(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            return PlayerLoop.AddComponent(this, componentType);
        }

        // 场景替身：没有时就挂上一个（代替场景里预先挂好的组件）
        public T GetComponent<T>()
        {
            Component c = GetComponent(typeof(T));
            if (ReferenceEquals(c, null) && typeof(Component).IsAssignableFrom(typeof(T)) && !typeof(T).IsAbstract)
            {
                c = AddComponent(typeof(T));
            }
            return (T)(object)c;
        }

        public Component GetComponent(Type type)
        {
            for (int i = 0; i < m_Components.Count; i++)
            {
                if (type.IsInstanceOfType(m_Components[i]))
                {
                    return m_Components[i];
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            for (int i = 0; i < m_Components.Count; i++)
            {
                if (m_Components[i] is T)
                {
                    list.Add((T)(object)m_Components[i]);
                }
            }
            return list.ToArray();
        }
    }
}
