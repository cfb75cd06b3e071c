// Stand-in for DG.Tweening.Ease (DOTween): the ease curves src uses, plus OutQuad, DOTween's default.
using System;

namespace DG.Tweening
{
    /// <summary>
    /// Only seven of DOTween's curves are here, numbered from 0 with Linear first; DOTween's own
    /// Ease begins with Unset and has many more.
    /// </summary>
    public enum Ease
    {
        Linear,
        InOutSine,
        OutQuad,
        OutCubic,
        InBack,
        OutBack,
        InOutElastic
    }

    // The curves: time 0..1 in, progress out (0 at the start, 1 at the end; Back and Elastic overshoot).
    internal static class EaseCurves
    {
        const float BackOvershoot = 1.70158f;
        const float ElasticPeriod = 0.45f;

        public static float Evaluate(Ease ease, float t)
        {
            if (t <= 0f) return 0f;
            if (t >= 1f) return 1f;
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.InOutSine:
                    return -0.5f * ((float)Math.Cos(Math.PI * t) - 1f);
                case Ease.OutQuad:
                    return -t * (t - 2f);
                case Ease.OutCubic:
                    t -= 1f;
                    return t * t * t + 1f;
                case Ease.InBack:
                    return t * t * ((BackOvershoot + 1f) * t - BackOvershoot);
                case Ease.OutBack:
                    t -= 1f;
                    return t * t * ((BackOvershoot + 1f) * t + BackOvershoot) + 1f;
                case Ease.InOutElastic:
                {
                    float s = ElasticPeriod / 4f;
                    t = t * 2f - 1f;
                    if (t < 0f)
                        return -0.5f * (float)(Math.Pow(2, 10 * t) * Math.Sin((t - s) * (2 * Math.PI) / ElasticPeriod));
                    return (float)(Math.Pow(2, -10 * t) * Math.Sin((t - s) * (2 * Math.PI) / ElasticPeriod) * 0.5 + 1);
                }
                default:
                    return t;
            }
        }
    }
}
