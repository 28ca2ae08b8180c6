// 替身：代替 Unity 引擎的 UnityEngine.WaitForSeconds（协程按模拟时间等待）。
namespace UnityEngine
{
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }
}
