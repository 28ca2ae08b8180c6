// 替身：代替 Unity UI 的 UnityEngine.UI.Toggle。
namespace UnityEngine.UI
{
    public class Toggle : Selectable
    {
        public bool isOn { get; set; }
    }
}
