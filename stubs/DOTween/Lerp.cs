// Stand-in for DOTween's value interpolation (DOTween): unclamped, so Back and Elastic eases overshoot; snapping rounds to whole numbers.
using System;
using UnityEngine;

namespace DG.Tweening
{
    internal static class Lerp
    {
        public static float Float(float a, float b, float t) { return a + (b - a) * t; }

        public static float FloatSnapped(float a, float b, float t) { return (float)Math.Round(Float(a, b, t)); }

        public static Vector2 Vector2(Vector2 a, Vector2 b, float t) { return UnityEngine.Vector2.LerpUnclamped(a, b, t); }

        public static Vector2 Vector2Snapped(Vector2 a, Vector2 b, float t)
        {
            var v = Vector2(a, b, t);
            return new Vector2((float)Math.Round(v.x), (float)Math.Round(v.y));
        }

        public static Vector3 Vector3(Vector3 a, Vector3 b, float t) { return UnityEngine.Vector3.LerpUnclamped(a, b, t); }

        public static Vector3 Vector3Snapped(Vector3 a, Vector3 b, float t)
        {
            var v = Vector3(a, b, t);
            return new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z));
        }

        public static Quaternion Rotation(Quaternion a, Quaternion b, float t) { return Quaternion.SlerpUnclamped(a, b, t); }
    }
}
