// 替身：代替 DOTween 插件的 DG.Tweening.Tween（补间的基类，按 id 可被 Kill）。
namespace DG.Tweening
{
    public abstract class Tween
    {
        internal object m_Id;
        internal bool m_Killed;

        // 推进模拟时间，返回 true 表示已播完
        internal abstract bool Step(float deltaTime);

        internal abstract void Complete();
    }
}
