// Stand-in for UnityEngine.Camera (Unity engine): plain perspective/orthographic projection between world, viewport and screen; Render clears its target to the background colour.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags
    {
        Skybox = 1,
        Color = 2,
        SolidColor = 2,
        Depth = 3,
        Nothing = 4
    }

    public class Camera : Behaviour
    {
        // Serialized (kept by Instantiate, set by prefabs through the properties).
        [SerializeField] float m_FieldOfView = 60f;
        [SerializeField] bool m_Orthographic;
        [SerializeField] float m_OrthographicSize = 5f;
        [SerializeField] float m_NearClipPlane = 0.3f;
        [SerializeField] float m_FarClipPlane = 1000f;
        [SerializeField] float m_Depth;
        [SerializeField] int m_CullingMask = -1;
        [SerializeField] CameraClearFlags m_ClearFlags = CameraClearFlags.Skybox;
        [SerializeField] Color m_BackgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
        [SerializeField] RenderTexture m_TargetTexture;
        [SerializeField] Rect m_Rect = new Rect(0f, 0f, 1f, 1f);
        float m_Aspect = -1f;

        public float fieldOfView { get { return m_FieldOfView; } set { m_FieldOfView = value; } }

        public bool orthographic { get { return m_Orthographic; } set { m_Orthographic = value; } }

        public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }

        public float nearClipPlane { get { return m_NearClipPlane; } set { m_NearClipPlane = value; } }

        public float farClipPlane { get { return m_FarClipPlane; } set { m_FarClipPlane = value; } }

        public float depth { get { return m_Depth; } set { m_Depth = value; } }

        public int cullingMask { get { return m_CullingMask; } set { m_CullingMask = value; } }

        public CameraClearFlags clearFlags { get { return m_ClearFlags; } set { m_ClearFlags = value; } }

        public Color backgroundColor { get { return m_BackgroundColor; } set { m_BackgroundColor = value; } }

        public RenderTexture targetTexture { get { return m_TargetTexture; } set { m_TargetTexture = value; } }

        /// <summary>The viewport rectangle, normalized (0..1) over the target.</summary>
        public Rect rect
        {
            get { return m_Rect; }
            set { m_Rect = value; }
        }

        public Rect pixelRect
        {
            get
            {
                float w = TargetWidth, h = TargetHeight;
                return new Rect(m_Rect.x * w, m_Rect.y * h, m_Rect.width * w, m_Rect.height * h);
            }
            set
            {
                float w = TargetWidth, h = TargetHeight;
                m_Rect = new Rect(w == 0 ? 0 : value.x / w, h == 0 ? 0 : value.y / h, w == 0 ? 0 : value.width / w, h == 0 ? 0 : value.height / h);
            }
        }

        public int pixelWidth { get { return (int)Math.Round(pixelRect.width); } }

        public int pixelHeight { get { return (int)Math.Round(pixelRect.height); } }

        public float aspect
        {
            get
            {
                if (m_Aspect > 0f) return m_Aspect;
                var r = pixelRect;
                return r.height <= 0f ? 1f : r.width / r.height;
            }
            set { m_Aspect = value; }
        }

        float TargetWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }

        float TargetHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }

        // ---- cameras in the scene ----

        /// <summary>The first enabled camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (var c in allCameras)
                    if (c.CompareTag("MainCamera")) return c;
                return null;
            }
        }

        /// <summary>The camera rendering right now (set only during Render).</summary>
        public static Camera current { get; private set; }

        /// <summary>Enabled cameras on active objects, by depth.</summary>
        public static Camera[] allCameras
        {
            get
            {
                var list = new List<Camera>();
                foreach (var c in FindObjectsOfType<Camera>())
                    if (c.isActiveAndEnabled) list.Add(c);
                list.Sort((a, b) => a.depth.CompareTo(b.depth));
                return list.ToArray();
            }
        }

        /// <summary>Renders once: the target (if any) is cleared to the background colour; nothing else is drawn.</summary>
        public void Render()
        {
            var previous = current;
            current = this;
            try
            {
                // With no target texture nothing happens here, whereas Unity renders to the
                // screen; Unity also draws the visible renderers after any clear.
                if (targetTexture != null && (clearFlags == CameraClearFlags.SolidColor || clearFlags == CameraClearFlags.Skybox))
                {
                    var bg = Texture.ToColor32(backgroundColor);
                    // Skybox clears to the background colour made opaque; Unity draws the skybox
                    // instead.
                    if (clearFlags == CameraClearFlags.Skybox) bg.a = 255;
                    targetTexture.Clear(bg);
                }
            }
            finally
            {
                current = previous;
            }
        }

        // ---- projection ----
        // Camera space: +z forward along the view, x right, y up (transform rotation and position; scale is ignored).

        Vector3 ToCameraSpace(Vector3 world)
        {
            var t = transform;
            return Quaternion.Inverse(t.rotation) * (world - t.position);
        }

        Vector3 FromCameraSpace(Vector3 local)
        {
            var t = transform;
            return t.position + t.rotation * local;
        }

        // Half the view's height and width at camera-space depth z.
        void HalfExtents(float z, out float halfW, out float halfH)
        {
            halfH = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * 0.5 * Math.PI / 180.0) * z;
            halfW = halfH * aspect;
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var local = ToCameraSpace(position);
            float halfW, halfH;
            HalfExtents(local.z, out halfW, out halfH);
            if (Math.Abs(halfH) < 1e-12f) return new Vector3(0.5f, 0.5f, local.z);
            return new Vector3(0.5f + local.x / (2f * halfW), 0.5f + local.y / (2f * halfH), local.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float halfW, halfH;
            HalfExtents(position.z, out halfW, out halfH);
            var local = new Vector3((position.x - 0.5f) * 2f * halfW, (position.y - 0.5f) * 2f * halfH, position.z);
            return FromCameraSpace(local);
        }

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            var r = pixelRect;
            return new Vector3(r.x + position.x * r.width, r.y + position.y * r.height, position.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            var r = pixelRect;
            return new Vector3(r.width == 0 ? 0 : (position.x - r.x) / r.width, r.height == 0 ? 0 : (position.y - r.y) / r.height, position.z);
        }

        // A camera that draws a screen-space canvas maps world units to screen pixels one to one, as the canvas lays its
        // UI out in screen pixels.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            // Unity projects through the camera here whatever canvas it draws, so screen points
            // for such a camera differ from Unity's.
            if (Canvas.DrawnThrough(this)) return position;
            return ViewportToScreenPoint(WorldToViewportPoint(position));
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            if (Canvas.DrawnThrough(this)) return position;
            return ViewportToWorldPoint(ScreenToViewportPoint(position));
        }

        public Ray ViewportPointToRay(Vector3 position)
        {
            var origin = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            Vector3 direction;
            if (orthographic) direction = transform.rotation * new Vector3(0f, 0f, 1f);
            else direction = origin - transform.position;
            return new Ray(origin, direction);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return ViewportPointToRay(ScreenToViewportPoint(position));
        }
    }
}
