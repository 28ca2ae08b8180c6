// 替身：代替 Unity 引擎的 UnityEngine.SerializeField（场景替身按它填充私有字段）。
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
