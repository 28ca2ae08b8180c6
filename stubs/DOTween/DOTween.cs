// 替身：代替 DOTween 插件的 DG.Tweening.DOTween。序列由 UnityEngine.PlayerLoop.RunFrame 按模拟时间推进。
using System.Collections.Generic;

namespace DG.Tweening
{
    public class DOTween
    {
        private static readonly List<Tween> s_Tweens = new List<Tween>();

        public static Sequence Sequence()
        {
            Sequence s = new Sequence();
            s_Tweens.Add(s);
            return s;
        }

        public static int Kill(object targetOrId, bool complete = false)
        {
            int count = 0;
            List<Tween> list = new List<Tween>(s_Tweens);
            for (int i = 0; i < list.Count; i++)
            {
                Tween t = list[i];
                // Only the id set through SetId is compared here, while DOTween's Kill also
                // matches tweens by their target.
                if (t.m_Killed || !Equals(t.m_Id, targetOrId))
                {
                    continue;
                }
                if (complete)
                {
                    t.Complete();
                }
                t.m_Killed = true;
                s_Tweens.Remove(t);
                count++;
            }
            return count;
        }

        internal static void Step(float deltaTime)
        {
            List<Tween> list = new List<Tween>(s_Tweens);
            for (int i = 0; i < list.Count; i++)
            {
                Tween t = list[i];
                if (!t.m_Killed && t.Step(deltaTime))
                {
                    s_Tweens.Remove(t);
                }
            }
        }

        internal static void Clear()
        {
            s_Tweens.Clear();
        }
    }
}
