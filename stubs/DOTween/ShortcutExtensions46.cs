// Stand-in for DG.Tweening.ShortcutExtensions46 (DOTween, uGUI module): DO... tweens of RectTransform and UI graphics.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions46
    {
        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return new ValueTweener<Vector2>(target, () => target.anchoredPosition, v => target.anchoredPosition = v,
                endValue, duration, snapping ? Lerp.Vector2Snapped : (Func<Vector2, Vector2, float, Vector2>)Lerp.Vector2);
        }

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            return new ValueTweener<float>(target, () => target.anchoredPosition.x,
                v => { var p = target.anchoredPosition; p.x = v; target.anchoredPosition = p; }, endValue, duration, F(snapping));
        }

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            return new ValueTweener<float>(target, () => target.anchoredPosition.y,
                v => { var p = target.anchoredPosition; p.y = v; target.anchoredPosition = p; }, endValue, duration, F(snapping));
        }

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return new ValueTweener<Vector2>(target, () => target.sizeDelta, v => target.sizeDelta = v,
                endValue, duration, snapping ? Lerp.Vector2Snapped : (Func<Vector2, Vector2, float, Vector2>)Lerp.Vector2);
        }

        // Tweens the alpha of the graphic's color (Image, Text, ...).
        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return new ValueTweener<float>(target, () => target.color.a,
                v => { var c = target.color; c.a = v; target.color = c; }, endValue, duration, Lerp.Float);
        }

        static Func<float, float, float, float> F(bool snapping) { return snapping ? Lerp.FloatSnapped : (Func<float, float, float, float>)Lerp.Float; }
    }
}
