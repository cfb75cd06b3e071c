// Stand-in for UnityEngine.Canvas (Unity engine): render mode, sorting and scale of a UI tree; a root screen-space canvas spans the screen.
using System.Collections.Generic;

namespace UnityEngine
{
    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        static readonly List<Canvas> s_Canvases = new List<Canvas>();

        [SerializeField] RenderMode m_RenderMode = RenderMode.ScreenSpaceOverlay;
        [SerializeField] Camera m_Camera;
        [SerializeField] float m_PlaneDistance = 100f;
        [SerializeField] bool m_PixelPerfect;
        [SerializeField] bool m_OverrideSorting;
        [SerializeField] int m_SortingOrder;
        [SerializeField] string m_SortingLayerName = "Default";
        [SerializeField] float m_ScaleFactor = 1f;
        [SerializeField] float m_ReferencePixelsPerUnit = 100f;

        static Canvas()
        {
            StandIn.Player.FrameUpdate += UpdateRootCanvases;
        }

        public Canvas()
        {
            lock (s_Canvases) s_Canvases.Add(this);
            // placed before the Start calls of the next frame
            StandIn.Player.Post(() => { if (this) FitToScreen(); });
        }

        public RenderMode renderMode { get { return m_RenderMode; } set { m_RenderMode = value; } }
        public Camera worldCamera { get { return m_Camera; } set { m_Camera = value; } }
        public float planeDistance { get { return m_PlaneDistance; } set { m_PlaneDistance = value; } }
        public bool pixelPerfect { get { return m_PixelPerfect; } set { m_PixelPerfect = value; } }
        public string sortingLayerName { get { return m_SortingLayerName; } set { m_SortingLayerName = value ?? "Default"; } }
        public float referencePixelsPerUnit { get { return m_ReferencePixelsPerUnit; } set { m_ReferencePixelsPerUnit = value; } }

        /// <summary>A nested canvas sorts on its own only with overrideSorting; a root one always does.</summary>
        public bool overrideSorting { get { return m_OverrideSorting; } set { m_OverrideSorting = value; } }

        public int sortingOrder { get { return m_SortingOrder; } set { m_SortingOrder = value; } }

        /// <summary>The UI scale of a root canvas (a CanvasScaler sets it); a nested canvas takes its root's.</summary>
        public float scaleFactor
        {
            get { return isRootCanvas ? m_ScaleFactor : rootCanvas.scaleFactor; }
            set
            {
                m_ScaleFactor = value > 0f ? value : 1f;
                FitToScreen();
            }
        }

        public bool isRootCanvas { get { return ParentCanvas() == null; } }

        public Canvas rootCanvas
        {
            get
            {
                var c = this;
                for (var p = ParentCanvas(); p != null; p = p.ParentCanvas()) c = p;
                return c;
            }
        }

        Canvas ParentCanvas()
        {
            if (gameObject == null) return null;
            for (var t = transform.parent; t != null; t = t.parent)
            {
                var c = t.GetComponent<Canvas>();
                if (c != null && c.enabled) return c;
            }
            return null;
        }

        /// <summary>The order the canvas draws in among the screen's canvases (its own, or its parent's when it doesn't override).</summary>
        internal int EffectiveSortingOrder
        {
            get
            {
                if (isRootCanvas || m_OverrideSorting) return m_SortingOrder;
                return ParentCanvas().EffectiveSortingOrder;
            }
        }

        /// <summary>
        /// A root screen-space canvas is sized and placed by the engine: its rect is the screen divided by the scale
        /// factor, scaled back up, centred on the screen, so world positions under it are screen pixels.
        /// </summary>
        internal void FitToScreen()
        {
            if (!isActiveAndEnabled || !isRootCanvas || m_RenderMode == RenderMode.WorldSpace) return;
            var rt = transform as RectTransform;
            if (rt == null) return;
            float s = m_ScaleFactor;
            rt.anchorMin = Vector2.zero;
            rt.anchorMax = Vector2.zero;
            rt.pivot = new Vector2(0.5f, 0.5f);
            rt.sizeDelta = new Vector2(Screen.width / s, Screen.height / s);
            rt.localScale = new Vector3(s, s, s);
            rt.localRotation = Quaternion.identity;
            rt.anchoredPosition = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);
        }

        /// <summary>Whether a screen-space canvas is drawn through the camera (its UI is laid out in screen pixels).</summary>
        internal static bool DrawnThrough(Camera camera)
        {
            lock (s_Canvases)
                return s_Canvases.Exists(c => !c.m_Destroyed && c.m_RenderMode == RenderMode.ScreenSpaceCamera && c.m_Camera == camera);
        }

        /// <summary>Keeps every enabled root canvas fitted to the screen and the layout groups' children placed (each frame, and
        /// before the host reads the UI).</summary>
        internal static void UpdateRootCanvases()
        {
            Canvas[] all;
            lock (s_Canvases)
            {
                s_Canvases.RemoveAll(c => c.m_Destroyed);
                all = s_Canvases.ToArray();
            }
            foreach (var c in all)
                c.FitToScreen();
            UnityEngine.UI.LayoutGroup.LayOutAll();
        }
    }
}
