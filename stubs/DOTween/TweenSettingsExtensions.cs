// Stand-in for DG.Tweening.TweenSettingsExtensions (DOTween): chained settings of tweens and sequences.
namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null) t.easeType = ease;
            return t;
        }

        // loops: how many times it plays (-1: forever); each loop starts again from the start values.
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            if (t != null && !t.started) t.loops = loops == 0 ? 1 : loops;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null) t.onComplete = action;
            return t;
        }

        // Adds the tween at the end of the sequence.
        public static Sequence Append(this Sequence s, Tween t)
        {
            if (s != null && s.active && !s.started) s.AppendTween(t);
            return s;
        }

        // Adds a callback at the end of the sequence.
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
        {
            if (s != null && s.active && !s.started) s.AppendCallback(callback);
            return s;
        }

        // Adds an empty interval at the start, moving everything already in the sequence later.
        public static Sequence PrependInterval(this Sequence s, float interval)
        {
            if (s != null && s.active && !s.started) s.PrependInterval(interval);
            return s;
        }
    }
}
