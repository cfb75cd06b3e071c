// Stand-in for UnityEngine.UI.CanvasScaler (Unity UI): sets its root canvas's scale factor from the screen size each frame.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(Canvas))]
    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode
        {
            ConstantPixelSize = 0,
            ScaleWithScreenSize = 1,
            ConstantPhysicalSize = 2
        }

        public enum ScreenMatchMode
        {
            MatchWidthOrHeight = 0,
            Expand = 1,
            Shrink = 2
        }

        [SerializeField] ScaleMode m_UiScaleMode = ScaleMode.ConstantPixelSize;
        [SerializeField] float m_ReferencePixelsPerUnit = 100f;
        [SerializeField] float m_ScaleFactor = 1f;
        [SerializeField] Vector2 m_ReferenceResolution = new Vector2(800f, 600f);
        [SerializeField] ScreenMatchMode m_ScreenMatchMode = ScreenMatchMode.MatchWidthOrHeight;
        [Range(0f, 1f)] [SerializeField] float m_MatchWidthOrHeight;

        protected CanvasScaler() { }

        public ScaleMode uiScaleMode { get { return m_UiScaleMode; } set { m_UiScaleMode = value; } }
        public float referencePixelsPerUnit { get { return m_ReferencePixelsPerUnit; } set { m_ReferencePixelsPerUnit = value; } }
        public float scaleFactor { get { return m_ScaleFactor; } set { m_ScaleFactor = Mathf.Max(0.01f, value); } }
        public Vector2 referenceResolution { get { return m_ReferenceResolution; } set { m_ReferenceResolution = value; } }
        public ScreenMatchMode screenMatchMode { get { return m_ScreenMatchMode; } set { m_ScreenMatchMode = value; } }
        public float matchWidthOrHeight { get { return m_MatchWidthOrHeight; } set { m_MatchWidthOrHeight = value; } }

        /// <summary>
        /// No OnDisable here, so disabling keeps the last scale; Unity resets it to 1.
        /// </summary>
        protected override void OnEnable()
        {
            base.OnEnable();
            Handle();
        }

        protected virtual void Update()
        {
            Handle();
        }

        /// <summary>The scale the canvas gets: constant, or from the screen against the reference resolution
        /// (matching width, height or a log-scale blend; or the smaller/larger ratio for Expand/Shrink).</summary>
        float ComputeScale()
        {
            // ConstantPhysicalSize also keeps the set factor here, unlike Unity, which derives its
            // scale from the screen DPI.
            if (m_UiScaleMode != ScaleMode.ScaleWithScreenSize) return m_ScaleFactor;
            float rw = m_ReferenceResolution.x > 0f ? m_ReferenceResolution.x : 1f;
            float rh = m_ReferenceResolution.y > 0f ? m_ReferenceResolution.y : 1f;
            float sx = Screen.width / rw, sy = Screen.height / rh;
            switch (m_ScreenMatchMode)
            {
                case ScreenMatchMode.Expand: return Mathf.Min(sx, sy);
                case ScreenMatchMode.Shrink: return Mathf.Max(sx, sy);
                default:
                    float lw = Mathf.Log(sx, 2f), lh = Mathf.Log(sy, 2f);
                    return Mathf.Pow(2f, Mathf.Lerp(lw, lh, m_MatchWidthOrHeight));
            }
        }

        void Handle()
        {
            var canvas = GetComponent<Canvas>();
            // A world-space root canvas gets this scale too; Unity gives it the dynamic
            // pixels-per-unit instead.
            if (canvas == null || !canvas.isRootCanvas) return;
            canvas.scaleFactor = ComputeScale();
            canvas.referencePixelsPerUnit = m_ReferencePixelsPerUnit;
        }
    }
}
