// Stand-in for DG.Tweening.DOTween (DOTween): global settings and the tween factories src calls.
using System;
using DG.Tweening.Core;

namespace DG.Tweening
{
    public static class DOTween
    {
        // Ease of tweens made from now on that don't call SetEase.
        public static Ease defaultEaseType = Ease.OutQuad;

        // Tweens also work without Init; this only hooks the frame loop early.
        public static void Init()
        {
            TweenManager.Hook();
        }

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        // A tween of a float that exists only through its setter, from startValue to endValue.
        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
        {
            if (setter == null) throw new ArgumentNullException(nameof(setter));
            return new ValueTweener<float>(null, () => startValue, v => setter(v), endValue, duration, Lerp.Float);
        }
    }
}
