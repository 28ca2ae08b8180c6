// 替身：代替 DOTween 插件的 DG.Tweening.TweenSettingsExtensions（链式设置）。
namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetId<T>(this T t, object objectId) where T : Tween
        {
            t.m_Id = objectId;
            return t;
        }

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            s.m_Intervals.Add(interval);
            s.m_Callbacks.Add(null);
            return s;
        }

        public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
        {
            s.m_Intervals.Add(0f);
            s.m_Callbacks.Add(callback);
            return s;
        }
    }
}
