// 替身：代替 Unity 引擎的 UnityEngine.PropertyAttribute（检视面板特性的基类）。
using System;

namespace UnityEngine
{
    public abstract class PropertyAttribute : Attribute
    {
    }
}
