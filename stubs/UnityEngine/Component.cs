// 替身：代替 Unity 引擎的 UnityEngine.Component（挂在 GameObject 上的组件基类）。
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject
        {
            get { return m_GameObject; }
        }

        public Transform transform
        {
            get { return m_GameObject.transform; }
        }

        internal override string GetObjectName()
        {
            return m_GameObject.name;
        }

        internal override void SetObjectName(string value)
        {
            m_GameObject.name = value;
        }

        public T GetComponent<T>()
        {
            return m_GameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return m_GameObject.GetComponent(type);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            CollectInChildren(transform, includeInactive, list);
            return list.ToArray();
        }

        private static void CollectInChildren<T>(Transform t, bool includeInactive, List<T> list)
        {
            GameObject go = t.m_GameObject;
            if (!includeInactive && !go.activeInHierarchy)
            {
                return;
            }
            for (int i = 0; i < go.m_Components.Count; i++)
            {
                if (go.m_Components[i] is T)
                {
                    list.Add((T)(object)go.m_Components[i]);
                }
            }
            for (int i = 0; i < t.m_Children.Count; i++)
            {
                CollectInChildren(t.m_Children[i], includeInactive, list);
            }
        }
    }
}
