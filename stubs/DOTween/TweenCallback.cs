// 替身：代替 DOTween 插件的 DG.Tweening.TweenCallback。
namespace DG.Tweening
{
    public delegate void TweenCallback();
}
