// 替身：代替 Unity 引擎的 UnityEngine.UIVertex（UI 网格顶点）。
namespace UnityEngine
{
    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
    }
}
