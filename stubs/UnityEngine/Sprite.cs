// 替身：代替 Unity 引擎的 UnityEngine.Sprite（空白占位图）。
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        internal Sprite()
        {
        }
    }
}
