// 替身：代替 Unity 引擎的 UnityEngine.MonoBehaviour。Awake/Start/Update/OnEnable 等消息由 PlayerLoop 以反射调用。
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return PlayerLoop.StartCoroutine(this, routine);
        }
    }
}
