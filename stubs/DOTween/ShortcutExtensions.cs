// Stand-in for DG.Tweening.ShortcutExtensions (DOTween): DO... tweens of a Transform, and DOKill.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return new ValueTweener<Vector3>(target, () => target.position, v => target.position = v, endValue, duration, V3(snapping));
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return new ValueTweener<float>(target, () => target.position.x,
                v => { var p = target.position; p.x = v; target.position = p; }, endValue, duration, F(snapping));
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return new ValueTweener<float>(target, () => target.position.y,
                v => { var p = target.position; p.y = v; target.position = p; }, endValue, duration, F(snapping));
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return new ValueTweener<Vector3>(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, V3(snapping));
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return new ValueTweener<float>(target, () => target.localPosition.x,
                v => { var p = target.localPosition; p.x = v; target.localPosition = p; }, endValue, duration, F(snapping));
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return new ValueTweener<float>(target, () => target.localPosition.y,
                v => { var p = target.localPosition; p.y = v; target.localPosition = p; }, endValue, duration, F(snapping));
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new ValueTweener<Vector3>(target, () => target.localScale, v => target.localScale = v, endValue, duration, Lerp.Vector3);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        // Tweens localEulerAngles. Fast takes the shortest way on each axis; FastBeyond360 goes from the
        // start angles straight to the given ones (e.g. to -720: two full turns).
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Func<Vector3, Vector3, Vector3> end = null;
            if (mode == RotateMode.Fast)
            {
                end = (start, to) => new Vector3(
                    start.x + Mathf.DeltaAngle(start.x, to.x),
                    start.y + Mathf.DeltaAngle(start.y, to.y),
                    start.z + Mathf.DeltaAngle(start.z, to.z));
            }
            return new ValueTweener<Vector3>(target, () => target.localEulerAngles, v => target.localEulerAngles = v,
                endValue, duration, Lerp.Vector3, end);
        }

        public static Tweener DORotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            return new ValueTweener<Quaternion>(target, () => target.rotation, v => target.rotation = v, endValue, duration, Lerp.Rotation);
        }

        // Shakes localScale around its start value: `vibrato` shakes a second, each at most `strength`
        // (shrinking to nothing over the duration when fadeOut), ending at the start scale.
        public static Tweener DOShakeScale(this Transform target, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f, bool fadeOut = true)
        {
            return new ShakeTweener(target, duration, strength, vibrato, randomness, fadeOut);
        }

        // Kills the tweens of this target (completing them first when complete); returns how many.
        public static int DOKill(this Component target, bool complete = false)
        {
            return TweenManager.KillByTarget(target, complete);
        }

        static Func<float, float, float, float> F(bool snapping) { return snapping ? Lerp.FloatSnapped : (Func<float, float, float, float>)Lerp.Float; }

        static Func<Vector3, Vector3, float, Vector3> V3(bool snapping) { return snapping ? Lerp.Vector3Snapped : (Func<Vector3, Vector3, float, Vector3>)Lerp.Vector3; }
    }

    internal sealed class ShakeTweener : Tweener
    {
        static readonly System.Random random = new System.Random();

        readonly Transform transform;
        readonly float duration;
        readonly Vector3[] keys;       // offsets from the start scale over time; zero at both ends
        Vector3 startScale;

        public ShakeTweener(Transform transform, float duration, float strength, int vibrato, float randomness, bool fadeOut)
        {
            target = transform;
            easeType = Ease.Linear;
            this.transform = transform;
            this.duration = duration < 0f ? 0f : duration;
            int count = Math.Max(1, (int)Math.Round(vibrato * this.duration));
            keys = new Vector3[count + 2];
            // Here randomness only scales a per-axis noise added to each alternating plus-or-minus
            // shake, whereas in DOTween it is the angle, 0 to 180, by which the direction of each
            // shake may turn.
            float spread = Mathf.Clamp(randomness, 0f, 180f) / 180f;
            for (int i = 0; i < count; i++)
            {
                float size = strength * (fadeOut ? 1f - (float)i / count : 1f);
                float sign = i % 2 == 0 ? 1f : -1f;
                keys[i + 1] = new Vector3(
                    size * (sign + Noise(spread)),
                    size * (sign + Noise(spread)),
                    size * (sign + Noise(spread))) * 0.5f;
            }
        }

        static float Noise(float spread)
        {
            lock (random) return (float)(random.NextDouble() * 2 - 1) * spread;
        }

        internal override float Duration { get { return duration; } }

        internal override void Startup()
        {
            startScale = transform.localScale;
        }

        internal override void Render(float time)
        {
            float t = duration > 0f ? Mathf.Clamp01(time / duration) : 1f;
            float f = t * (keys.Length - 1);
            int i = Math.Min((int)f, keys.Length - 2);
            transform.localScale = startScale + Vector3.LerpUnclamped(keys[i], keys[i + 1], f - i);
        }
    }
}
