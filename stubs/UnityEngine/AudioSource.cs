// 替身：代替 Unity 引擎的 UnityEngine.AudioSource。不发声；空白音效立刻播完，只有循环播放会一直处于播放中。
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        private bool m_IsPlaying;

        public AudioClip clip { get; set; }

        public bool loop { get; set; }

        public bool isPlaying
        {
            get { return m_IsPlaying; }
        }

        public void Play()
        {
            m_IsPlaying = loop && !ReferenceEquals(clip, null);
        }

        public void Stop()
        {
            m_IsPlaying = false;
        }
    }
}
