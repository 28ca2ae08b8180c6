// 替身：代替 Unity 引擎的 UnityEngine.Events.UnityAction<T0>。
namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);
}
