// 替身：代替 Unity 引擎的 UnityEngine.Object（所有引擎对象的基类）。无渲染、无资源，只保留游戏用到的成员。
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        private string m_Name = "";
        internal bool m_Destroyed;

        public string name
        {
            get { return GetObjectName(); }
            set { SetObjectName(value); }
        }

        internal virtual string GetObjectName()
        {
            return m_Name;
        }

        internal virtual void SetObjectName(string value)
        {
            m_Name = value;
        }

        // 复制：同名新物体，挂同类型的新组件（字段按场景替身的规则重新填充）
        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)PlayerLoop.Clone(original);
        }

        public static Object Instantiate(Object original)
        {
            return PlayerLoop.Clone(original);
        }

        // 销毁：从父节点摘下并停用，离开对象表
        public static void Destroy(Object obj)
        {
            PlayerLoop.DestroyObject(obj);
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            List<Component> list = PlayerLoop.FindComponents(type);
            Object[] result = new Object[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                result[i] = list[i];
            }
            return result;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<Component> list = PlayerLoop.FindComponents(typeof(T));
            T[] result = new T[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                result[i] = (T)(Object)list[i];
            }
            return result;
        }

        // 与 Unity 相同：已销毁的对象与 null 相等
        private static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.m_Destroyed;
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = IsNull(x);
            bool yNull = IsNull(y);
            if (xNull || yNull)
            {
                return xNull && yNull;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public static implicit operator bool(Object exists)
        {
            return !IsNull(exists);
        }

        public override bool Equals(object other)
        {
            Object o = other as Object;
            if (ReferenceEquals(other, null) || !ReferenceEquals(o, null))
            {
                return this == o;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }
    }
}
