// Stand-in for DG.Tweening.Tweener (DOTween): a tween of one value from its start to an end value.
using System;

namespace DG.Tweening
{
    public abstract class Tweener : Tween
    {
        internal Tweener() { }
    }

    // The value tweener behind DOTween.To and the DO... shortcuts.
    internal sealed class ValueTweener<T> : Tweener
    {
        readonly Func<T> getter;
        readonly Action<T> setter;
        readonly Func<T, T, float, T> lerp;
        readonly float duration;
        readonly Func<T, T, T> endFromStart;    // optional: the real end once the start is known
        T startValue;
        T endValue;

        public ValueTweener(object target, Func<T> getter, Action<T> setter, T endValue, float duration,
            Func<T, T, float, T> lerp, Func<T, T, T> endFromStart = null)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration < 0f ? 0f : duration;
            this.lerp = lerp;
            this.endFromStart = endFromStart;
        }

        internal override float Duration { get { return duration; } }

        internal override void Startup()
        {
            startValue = getter();
            if (endFromStart != null) endValue = endFromStart(startValue, endValue);
        }

        internal override void Render(float time)
        {
            float t = duration > 0f ? time / duration : 1f;
            setter(lerp(startValue, endValue, EaseCurves.Evaluate(easeType, t)));
        }
    }
}
