// Stand-in for UnityEngine.Texture (Unity engine): base of textures; holds a CPU pixel buffer (Color32, row 0 = bottom) that Texture2D, RenderTexture and video/camera textures share.
using System;

namespace UnityEngine
{
    public class Texture : Object
    {
        internal int m_Width;
        internal int m_Height;
        internal Color32[] m_Pixels;

        protected Texture() { }

        public virtual int width
        {
            get { return m_Width; }
            set { throw new NotSupportedException("Texture.width can't be set on this texture"); }
        }

        public virtual int height
        {
            get { return m_Height; }
            set { throw new NotSupportedException("Texture.height can't be set on this texture"); }
        }

        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;

        public TextureWrapMode wrapMode { get; set; } = TextureWrapMode.Repeat;

        /// <summary>
        /// Always true here; in Unity a texture is readable only when imported or created with CPU
        /// access.
        /// </summary>
        public virtual bool isReadable { get { return true; } }

        // ---- pixel buffer helpers (shared by the texture kinds) ----

        internal void Allocate(int w, int h, Color32 fill)
        {
            if (w < 0 || h < 0) throw new ArgumentException("Texture dimensions must not be negative");
            m_Width = w;
            m_Height = h;
            m_Pixels = new Color32[w * h];
            if (fill.r != 0 || fill.g != 0 || fill.b != 0 || fill.a != 0)
                for (int i = 0; i < m_Pixels.Length; i++) m_Pixels[i] = fill;
        }

        internal Color32 PixelAt(int x, int y)
        {
            if (m_Pixels == null || m_Width == 0 || m_Height == 0) return new Color32(0, 0, 0, 0);
            x = Wrap(x, m_Width);
            y = Wrap(y, m_Height);
            return m_Pixels[y * m_Width + x];
        }

        int Wrap(int v, int size)
        {
            switch (wrapMode)
            {
                case TextureWrapMode.Repeat:
                    v %= size;
                    return v < 0 ? v + size : v;
                case TextureWrapMode.Mirror:
                {
                    int period = size * 2;
                    v %= period;
                    if (v < 0) v += period;
                    return v < size ? v : period - 1 - v;
                }
                case TextureWrapMode.MirrorOnce:
                    if (v < 0) v = -v - 1;
                    return v >= size ? size - 1 : v;
                default:
                    return v < 0 ? 0 : (v >= size ? size - 1 : v);
            }
        }

        internal Color Sample(float u, float v)
        {
            if (m_Pixels == null || m_Width == 0 || m_Height == 0) return new Color(0f, 0f, 0f, 0f);
            float x = u * m_Width - 0.5f;
            float y = v * m_Height - 0.5f;
            if (filterMode == FilterMode.Point)
                return ToColor(PixelAt((int)Math.Floor(x + 0.5f), (int)Math.Floor(y + 0.5f)));
            int x0 = (int)Math.Floor(x), y0 = (int)Math.Floor(y);
            float fx = x - x0, fy = y - y0;
            Color c00 = ToColor(PixelAt(x0, y0)), c10 = ToColor(PixelAt(x0 + 1, y0));
            Color c01 = ToColor(PixelAt(x0, y0 + 1)), c11 = ToColor(PixelAt(x0 + 1, y0 + 1));
            return Lerp(Lerp(c00, c10, fx), Lerp(c01, c11, fx), fy);
        }

        /// <summary>Copies this texture's pixels, scaled to fit, into a w x h buffer.</summary>
        internal Color32[] ScaledCopy(int w, int h)
        {
            var result = new Color32[w * h];
            if (m_Pixels == null || m_Width == 0 || m_Height == 0) return result;
            if (w == m_Width && h == m_Height)
            {
                Array.Copy(m_Pixels, result, result.Length);
                return result;
            }
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                    result[y * w + x] = ToColor32(Sample((x + 0.5f) / w, (y + 0.5f) / h));
            return result;
        }

        internal static Color Lerp(Color a, Color b, float t)
        {
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }

        internal static Color ToColor(Color32 c)
        {
            return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
        }

        internal static Color32 ToColor32(Color c)
        {
            return new Color32(ToByte(c.r), ToByte(c.g), ToByte(c.b), ToByte(c.a));
        }

        static byte ToByte(float f)
        {
            if (f <= 0f || float.IsNaN(f)) return 0;
            if (f >= 1f) return 255;
            return (byte)Math.Round(f * 255f);
        }
    }
}
