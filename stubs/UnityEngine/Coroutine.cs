// 替身：代替 Unity 引擎的 UnityEngine.Coroutine。迭代器由 PlayerLoop 每帧推进一次。
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal double m_WaitUntil;
        internal Coroutine m_WaitFor;
        internal int m_StartFrame;
        internal bool m_Done;

        internal Coroutine()
        {
        }
    }
}
