// 替身：代替 Unity 引擎的 UnityEngine.AudioClip（空白占位音效，长度为 0）。
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        internal AudioClip()
        {
        }
    }
}
