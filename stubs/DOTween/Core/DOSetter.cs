// Stand-in for DG.Tweening.Core.DOSetter<T> (DOTween): the setter a generic DOTween.To tween writes through.
namespace DG.Tweening.Core
{
    public delegate void DOSetter<in T>(T pNewValue);
}
