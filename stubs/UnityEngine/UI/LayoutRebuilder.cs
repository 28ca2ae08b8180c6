// 替身：代替 Unity UI 的 UnityEngine.UI.LayoutRebuilder。没有布局系统，重建不做事。
namespace UnityEngine.UI
{
    public class LayoutRebuilder
    {
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
        }
    }
}
