// Stand-in for DG.Tweening.TweenCallback (DOTween): the callback of OnComplete/AppendCallback.
namespace DG.Tweening
{
    public delegate void TweenCallback();
}
