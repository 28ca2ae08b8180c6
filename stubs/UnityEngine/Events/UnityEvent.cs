// 替身：代替 Unity 引擎的 UnityEngine.Events.UnityEvent<T0>（只有运行时监听）。
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> m_Calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            m_Calls.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            List<UnityAction<T0>> calls = new List<UnityAction<T0>>(m_Calls);
            for (int i = 0; i < calls.Count; i++)
            {
                calls[i](arg0);
            }
        }
    }
}
