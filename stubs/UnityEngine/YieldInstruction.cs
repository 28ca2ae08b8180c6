// 替身：代替 Unity 引擎的 UnityEngine.YieldInstruction（协程等待指令的基类）。
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}
