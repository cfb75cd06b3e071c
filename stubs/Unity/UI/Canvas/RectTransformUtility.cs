// Stand-in for UnityEngine.RectTransformUtility (Unity engine, UI module): screen points against UI rects.
namespace UnityEngine
{
    public sealed class RectTransformUtility
    {
        RectTransformUtility() { }

        /// <summary>
        /// Whether the screen point lies in the rect. Under a screen-space canvas (which the stand-in places so that world
        /// units are screen pixels) the rect's world corners are compared directly; under a world-space canvas they are
        /// projected through cam first.
        /// </summary>
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            if (rect == null) return false;
            var corners = new Vector3[4];
            rect.GetWorldCorners(corners);
            var canvas = rect.GetComponentInParent<Canvas>();
            bool worldSpace = canvas != null && canvas.rootCanvas.renderMode == RenderMode.WorldSpace;
            float xMin = float.MaxValue, yMin = float.MaxValue, xMax = float.MinValue, yMax = float.MinValue;
            foreach (var c in corners)
            {
                var p = worldSpace && cam != null ? cam.WorldToScreenPoint(c) : c;
                xMin = Mathf.Min(xMin, p.x);
                yMin = Mathf.Min(yMin, p.y);
                xMax = Mathf.Max(xMax, p.x);
                yMax = Mathf.Max(yMax, p.y);
            }
            return screenPoint.x >= xMin && screenPoint.x <= xMax && screenPoint.y >= yMin && screenPoint.y <= yMax;
        }
    }
}
