// 替身：代替 Unity UI 的 UnityEngine.UI.Button。游戏的按钮处理都是场景里绑定的公开方法，由宿主直接调用。
namespace UnityEngine.UI
{
    public class Button : Selectable
    {
    }
}
