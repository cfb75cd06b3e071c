// Stand-in for UnityEngine.RenderTexture (Unity engine): a texture cameras render into; holds a CPU pixel buffer. With no active one, reads come from a blank screen.
using System.Collections.Generic;

namespace UnityEngine
{
    public class RenderTexture : Texture
    {
        static RenderTexture s_Active;
        static readonly List<RenderTexture> s_Temporary = new List<RenderTexture>();
        bool m_Created;

        // A render texture written in a prefab ({"name": ..., "width": ..., "height": ...}).
        RenderTexture() : this(256, 256, 24, RenderTextureFormat.Default) { }

        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            m_Width = width;
            m_Height = height;
            this.depth = depth;
            this.format = format;
        }

        public static RenderTexture active
        {
            get { return s_Active; }
            set { s_Active = value; }
        }

        public override int width
        {
            get { return m_Width; }
            set { Resize(value, m_Height); }
        }

        public override int height
        {
            get { return m_Height; }
            set { Resize(m_Width, value); }
        }

        public int depth { get; set; }

        public RenderTextureFormat format { get; set; }

        public int antiAliasing { get; set; } = 1;

        void Resize(int w, int h)
        {
            // A created texture is resized silently and loses its pixels; Unity refuses to resize
            // a created render texture and logs an error.
            if (w == m_Width && h == m_Height) return;
            m_Width = w;
            m_Height = h;
            m_Pixels = null;
            m_Created = false;
        }

        public bool Create()
        {
            if (m_Pixels == null || m_Pixels.Length != m_Width * m_Height) Allocate(m_Width, m_Height, new Color32(0, 0, 0, 0));
            m_Created = true;
            return true;
        }

        public bool IsCreated() { return m_Created; }

        public void Release()
        {
            m_Pixels = null;
            m_Created = false;
        }

        /// <summary>
        /// The pixels are kept here; in Unity the contents are undefined afterwards.
        /// </summary>
        public void DiscardContents() { }

        // Creates the buffer on first use, as Unity does when a texture is first rendered to.
        internal Color32[] Buffer
        {
            get
            {
                if (!m_Created) Create();
                return m_Pixels;
            }
        }

        internal void Clear(Color32 color)
        {
            var buffer = Buffer;
            for (int i = 0; i < buffer.Length; i++) buffer[i] = color;
        }

        public static RenderTexture GetTemporary(int width, int height)
        {
            return GetTemporary(width, height, 0, RenderTextureFormat.Default);
        }

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer)
        {
            return GetTemporary(width, height, depthBuffer, RenderTextureFormat.Default);
        }

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format)
        {
            // Pooled textures are never freed here; Unity destroys temporaries left unused for a
            // few frames.
            for (int i = 0; i < s_Temporary.Count; i++)
            {
                var t = s_Temporary[i];
                if (t.m_Width == width && t.m_Height == height && t.depth == depthBuffer && t.format == format)
                {
                    s_Temporary.RemoveAt(i);
                    return t;
                }
            }
            return new RenderTexture(width, height, depthBuffer, format) { name = "TempBuffer " + width + "x" + height };
        }

        public static void ReleaseTemporary(RenderTexture temp)
        {
            if (temp != null && !s_Temporary.Contains(temp)) s_Temporary.Add(temp);
        }

        /// <summary>What ReadPixels reads: the active render texture, else the screen (blank, black).</summary>
        internal static Color32[] ReadSource(out int width, out int height)
        {
            if (s_Active != null)
            {
                width = s_Active.m_Width;
                height = s_Active.m_Height;
                return s_Active.Buffer;
            }
            return ScreenPixels(out width, out height);
        }

        internal static Color32[] ScreenPixels(out int width, out int height)
        {
            width = Screen.width;
            height = Screen.height;
            var pixels = new Color32[width * height];
            var black = new Color32(0, 0, 0, 255);
            for (int i = 0; i < pixels.Length; i++) pixels[i] = black;
            return pixels;
        }
    }
}
