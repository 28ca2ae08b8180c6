// 替身：代替 Unity UI 的 UnityEngine.UI.MaskableGraphic。
namespace UnityEngine.UI
{
    public abstract class MaskableGraphic : Graphic
    {
    }
}
