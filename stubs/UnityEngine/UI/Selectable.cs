// 替身：代替 Unity UI 的 UnityEngine.UI.Selectable（可交互控件的基类）。
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        public ColorBlock colors { get; set; }
    }
}
