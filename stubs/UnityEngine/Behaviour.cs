// 替身：代替 Unity 引擎的 UnityEngine.Behaviour（可启用/停用的组件）。
namespace UnityEngine
{
    public class Behaviour : Component
    {
        private bool m_Enabled = true;
        // 生命周期状态：是否已 Awake，OnEnable 是否生效中
        internal bool m_Awoken;
        internal bool m_EnableCalled;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value)
                {
                    return;
                }
                m_Enabled = value;
                PlayerLoop.SyncBehaviour(this);
            }
        }
    }
}
