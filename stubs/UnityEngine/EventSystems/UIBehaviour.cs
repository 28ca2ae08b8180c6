// 替身：代替 Unity UI 的 UnityEngine.EventSystems.UIBehaviour（所有 UI 组件的基类）。
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
    }
}
