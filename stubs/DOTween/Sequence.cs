// 替身：代替 DOTween 插件的 DG.Tweening.Sequence。只有时间间隔与回调，按模拟时间依次执行。
using System.Collections.Generic;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        // 每一步：先等 interval 秒，再调 callback（可为空）
        internal readonly List<float> m_Intervals = new List<float>();
        internal readonly List<TweenCallback> m_Callbacks = new List<TweenCallback>();
        private int m_Index;
        private float m_Elapsed;

        internal Sequence()
        {
        }

        internal override bool Step(float deltaTime)
        {
            m_Elapsed += deltaTime;
            while (m_Index < m_Intervals.Count && !m_Killed)
            {
                if (m_Elapsed + 1e-6f < m_Intervals[m_Index])
                {
                    return false;
                }
                m_Elapsed -= m_Intervals[m_Index];
                TweenCallback callback = m_Callbacks[m_Index];
                m_Index++;
                if (callback != null)
                {
                    callback();
                }
            }
            return true;
        }

        internal override void Complete()
        {
            while (m_Index < m_Intervals.Count)
            {
                TweenCallback callback = m_Callbacks[m_Index];
                m_Index++;
                if (callback != null)
                {
                    callback();
                }
            }
        }
    }
}
