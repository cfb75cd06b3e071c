// Stand-in for UnityEngine.Texture2D (Unity engine): a real CPU pixel buffer; PNG/JPG decode through StbImageSharp, encode through StbImageWriteSharp.
using System;
using System.IO;

namespace UnityEngine
{
    public class Texture2D : Texture
    {
        TextureFormat m_Format;
        bool m_Readable = true;

        // A texture written in a prefab ({"name": ...}) has no art: a blank 2x2 placeholder.
        Texture2D() : this(2, 2, TextureFormat.RGBA32, false) { }

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height, textureFormat, mipChain, false) { }

        /// <summary>
        /// mipChain and linear are ignored here, so no mip levels and no colour-space flag are
        /// kept. Unity builds a mip chain when mipChain is true.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear)
        {
            m_Format = textureFormat;
            Allocate(width, height, Blank(textureFormat));
        }

        public TextureFormat format { get { return m_Format; } }

        public override bool isReadable { get { return m_Readable; } }

        static Color32 Blank(TextureFormat f)
        {
            return f == TextureFormat.RGB24 || f == TextureFormat.RGB565 ? new Color32(0, 0, 0, 255) : new Color32(0, 0, 0, 0);
        }

        // Keeps what the format can hold: formats without alpha store opaque pixels.
        Color32 Store(Color32 c)
        {
            switch (m_Format)
            {
                case TextureFormat.RGB24:
                case TextureFormat.RGB565:
                case TextureFormat.DXT1:
                    c.a = 255;
                    return c;
                case TextureFormat.Alpha8:
                    return new Color32(0, 0, 0, c.a);
                default:
                    return c;
            }
        }

        void CheckReadable()
        {
            if (!m_Readable)
                throw new UnityException("Texture '" + name + "' is not readable, the texture memory can not be accessed from scripts.");
        }

        // ---- single pixels ----
        public Color GetPixel(int x, int y)
        {
            CheckReadable();
            return ToColor(PixelAt(x, y));
        }

        public Color GetPixelBilinear(float u, float v)
        {
            CheckReadable();
            return Sample(u, v);
        }

        public void SetPixel(int x, int y, Color color)
        {
            CheckReadable();
            if (x < 0 || y < 0 || x >= m_Width || y >= m_Height) return;
            m_Pixels[y * m_Width + x] = Store(ToColor32(color));
        }

        // ---- blocks ----
        public Color[] GetPixels()
        {
            return GetPixels(0, 0, m_Width, m_Height);
        }

        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            CheckReadable();
            CheckBlock(x, y, blockWidth, blockHeight);
            var result = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++)
                    result[j * blockWidth + i] = ToColor(m_Pixels[(y + j) * m_Width + x + i]);
            return result;
        }

        public Color32[] GetPixels32()
        {
            CheckReadable();
            return (Color32[])m_Pixels.Clone();
        }

        public void SetPixels(Color[] colors)
        {
            SetPixels(0, 0, m_Width, m_Height, colors);
        }

        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            CheckReadable();
            CheckBlock(x, y, blockWidth, blockHeight);
            if (colors == null || colors.Length < blockWidth * blockHeight)
                throw new ArgumentException("Array size must be at least width*height");
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++)
                    m_Pixels[(y + j) * m_Width + x + i] = Store(ToColor32(colors[j * blockWidth + i]));
        }

        public void SetPixels32(Color32[] colors)
        {
            SetPixels32(0, 0, m_Width, m_Height, colors);
        }

        public void SetPixels32(int x, int y, int blockWidth, int blockHeight, Color32[] colors)
        {
            CheckReadable();
            CheckBlock(x, y, blockWidth, blockHeight);
            if (colors == null || colors.Length < blockWidth * blockHeight)
                throw new ArgumentException("Array size must be at least width*height");
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++)
                    m_Pixels[(y + j) * m_Width + x + i] = Store(colors[j * blockWidth + i]);
        }

        void CheckBlock(int x, int y, int w, int h)
        {
            if (x < 0 || y < 0 || w < 0 || h < 0 || x + w > m_Width || y + h > m_Height)
                throw new ArgumentException("Texture rectangle is out of bounds (" + x + "+" + w + " > " + m_Width + " or " + y + "+" + h + " > " + m_Height + ")");
        }

        // ---- whole texture ----
        public void Apply() { Apply(true, false); }

        public void Apply(bool updateMipmaps) { Apply(updateMipmaps, false); }

        public void Apply(bool updateMipmaps, bool makeNoLongerReadable)
        {
            // This only clears the readable flag. Unity also uploads the changed pixels to the GPU
            // and, when updateMipmaps is true, rebuilds the mipmaps.
            if (makeNoLongerReadable) m_Readable = false;
        }

        public bool Resize(int width, int height)
        {
            Allocate(width, height, Blank(m_Format));
            return true;
        }

        /// <summary>Copies a rectangle of the active RenderTexture (or of the screen when none is active) into this texture at (destX, destY).</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            ReadPixels(source, destX, destY, true);
        }

        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
            CheckReadable();
            int srcW, srcH;
            Color32[] src = RenderTexture.ReadSource(out srcW, out srcH);
            int sx = (int)source.x, sy = (int)source.y, w = (int)source.width, h = (int)source.height;
            if (sx < 0 || sy < 0 || sx + w > srcW || sy + h > srcH)
                Debug.LogError("Trying to read pixel out of bounds");
            for (int j = 0; j < h; j++)
            {
                int ry = sy + j, dy = destY + j;
                if (ry < 0 || ry >= srcH || dy < 0 || dy >= m_Height) continue;
                for (int i = 0; i < w; i++)
                {
                    int rx = sx + i, dx = destX + i;
                    if (rx < 0 || rx >= srcW || dx < 0 || dx >= m_Width) continue;
                    m_Pixels[dy * m_Width + dx] = Store(src[ry * srcW + rx]);
                }
            }
        }

        // ---- raw data ----
        static int BytesPerPixel(TextureFormat f)
        {
            switch (f)
            {
                case TextureFormat.Alpha8: return 1;
                case TextureFormat.RGB24: return 3;
                case TextureFormat.RGBA32:
                case TextureFormat.ARGB32:
                case TextureFormat.BGRA32: return 4;
                case TextureFormat.RGB565:
                case TextureFormat.ARGB4444:
                case TextureFormat.RGBA4444:
                case TextureFormat.R16: return 2;
                // DXT1, DXT5 and any other format not listed throw here, while Unity returns their
                // raw bytes.
                default: throw new NotSupportedException("Raw texture data of format " + f + " is not supported by the stand-in");
            }
        }

        /// <summary>The pixels in the texture's own format, bottom row first.</summary>
        public byte[] GetRawTextureData()
        {
            int bpp = BytesPerPixel(m_Format);
            var data = new byte[m_Pixels.Length * bpp];
            for (int i = 0; i < m_Pixels.Length; i++)
            {
                Color32 c = m_Pixels[i];
                int o = i * bpp;
                switch (m_Format)
                {
                    case TextureFormat.Alpha8: data[o] = c.a; break;
                    case TextureFormat.RGB24: data[o] = c.r; data[o + 1] = c.g; data[o + 2] = c.b; break;
                    case TextureFormat.RGBA32: data[o] = c.r; data[o + 1] = c.g; data[o + 2] = c.b; data[o + 3] = c.a; break;
                    case TextureFormat.ARGB32: data[o] = c.a; data[o + 1] = c.r; data[o + 2] = c.g; data[o + 3] = c.b; break;
                    case TextureFormat.BGRA32: data[o] = c.b; data[o + 1] = c.g; data[o + 2] = c.r; data[o + 3] = c.a; break;
                    case TextureFormat.RGB565:
                    {
                        int v = ((c.r >> 3) << 11) | ((c.g >> 2) << 5) | (c.b >> 3);
                        data[o] = (byte)v; data[o + 1] = (byte)(v >> 8);
                        break;
                    }
                    case TextureFormat.ARGB4444:
                    {
                        int v = ((c.a >> 4) << 12) | ((c.r >> 4) << 8) | ((c.g >> 4) << 4) | (c.b >> 4);
                        data[o] = (byte)v; data[o + 1] = (byte)(v >> 8);
                        break;
                    }
                    case TextureFormat.RGBA4444:
                    {
                        int v = ((c.r >> 4) << 12) | ((c.g >> 4) << 8) | ((c.b >> 4) << 4) | (c.a >> 4);
                        data[o] = (byte)v; data[o + 1] = (byte)(v >> 8);
                        break;
                    }
                    case TextureFormat.R16:
                        data[o] = c.r; data[o + 1] = c.r; break;
                }
            }
            return data;
        }

        public void LoadRawTextureData(byte[] data)
        {
            int bpp = BytesPerPixel(m_Format);
            if (data == null || data.Length < m_Pixels.Length * bpp)
                throw new UnityException("LoadRawTextureData: not enough data provided (will result in overread).");
            for (int i = 0; i < m_Pixels.Length; i++)
            {
                int o = i * bpp;
                Color32 c;
                switch (m_Format)
                {
                    case TextureFormat.Alpha8: c = new Color32(0, 0, 0, data[o]); break;
                    case TextureFormat.RGB24: c = new Color32(data[o], data[o + 1], data[o + 2], 255); break;
                    case TextureFormat.RGBA32: c = new Color32(data[o], data[o + 1], data[o + 2], data[o + 3]); break;
                    case TextureFormat.ARGB32: c = new Color32(data[o + 1], data[o + 2], data[o + 3], data[o]); break;
                    case TextureFormat.BGRA32: c = new Color32(data[o + 2], data[o + 1], data[o], data[o + 3]); break;
                    case TextureFormat.RGB565:
                    {
                        int v = data[o] | (data[o + 1] << 8);
                        c = new Color32((byte)(((v >> 11) & 31) * 255 / 31), (byte)(((v >> 5) & 63) * 255 / 63), (byte)((v & 31) * 255 / 31), 255);
                        break;
                    }
                    case TextureFormat.ARGB4444:
                    {
                        int v = data[o] | (data[o + 1] << 8);
                        c = new Color32((byte)(((v >> 8) & 15) * 17), (byte)(((v >> 4) & 15) * 17), (byte)((v & 15) * 17), (byte)(((v >> 12) & 15) * 17));
                        break;
                    }
                    case TextureFormat.RGBA4444:
                    {
                        int v = data[o] | (data[o + 1] << 8);
                        c = new Color32((byte)(((v >> 12) & 15) * 17), (byte)(((v >> 8) & 15) * 17), (byte)(((v >> 4) & 15) * 17), (byte)((v & 15) * 17));
                        break;
                    }
                    default: c = new Color32(data[o + 1], data[o + 1], data[o + 1], 255); break;
                }
                m_Pixels[i] = c;
            }
        }

        // ---- image files ----

        /// <summary>Decodes PNG or JPG bytes into this texture, resizing it. On failure returns false and holds Unity's 8x8 error image.</summary>
        public bool LoadImage(byte[] data)
        {
            return LoadImage(data, false);
        }

        public bool LoadImage(byte[] data, bool markNonReadable)
        {
            StbImageSharp.ImageResult image = null;
            if (data != null && data.Length > 0)
            {
                try { image = StbImageSharp.ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha); }
                catch (Exception) { image = null; }
            }
            if (image == null)
            {
                SetErrorImage();
                return false;
            }
            bool jpg = data.Length > 2 && data[0] == 0xFF && data[1] == 0xD8;
            m_Format = jpg ? TextureFormat.RGB24 : TextureFormat.RGBA32;
            m_Width = image.Width;
            m_Height = image.Height;
            m_Pixels = new Color32[m_Width * m_Height];
            byte[] src = image.Data;
            for (int y = 0; y < m_Height; y++)
            {
                int srcRow = (m_Height - 1 - y) * m_Width * 4; // stb's rows run top to bottom
                for (int x = 0; x < m_Width; x++)
                {
                    int o = srcRow + x * 4;
                    m_Pixels[y * m_Width + x] = new Color32(src[o], src[o + 1], src[o + 2], jpg ? (byte)255 : src[o + 3]);
                }
            }
            m_Readable = !markNonReadable;
            return true;
        }

        // Unity's stand-in picture for data that isn't an image: 8x8, red with a white question mark.
        internal void SetErrorImage()
        {
            string[] rows =
            {
                "........",
                "..XXXX..",
                ".X....X.",
                "......X.",
                "....XX..",
                "...X....",
                "........",
                "...X....",
            };
            m_Format = TextureFormat.RGBA32;
            Allocate(8, 8, new Color32(255, 0, 0, 255));
            for (int r = 0; r < 8; r++)
                for (int x = 0; x < 8; x++)
                    if (rows[r][x] == 'X') m_Pixels[(7 - r) * 8 + x] = new Color32(255, 255, 255, 255);
        }

        byte[] TopDown(int comps)
        {
            var data = new byte[m_Width * m_Height * comps];
            for (int y = 0; y < m_Height; y++)
            {
                int dstRow = (m_Height - 1 - y) * m_Width * comps;
                for (int x = 0; x < m_Width; x++)
                {
                    Color32 c = m_Pixels[y * m_Width + x];
                    int o = dstRow + x * comps;
                    data[o] = c.r; data[o + 1] = c.g; data[o + 2] = c.b;
                    if (comps == 4) data[o + 3] = c.a;
                }
            }
            return data;
        }

        public byte[] EncodeToPNG()
        {
            CheckReadable();
            bool alpha = m_Format != TextureFormat.RGB24 && m_Format != TextureFormat.RGB565 && m_Format != TextureFormat.DXT1;
            var writer = new StbImageWriteSharp.ImageWriter();
            using (var stream = new MemoryStream())
            {
                writer.WritePng(TopDown(alpha ? 4 : 3), m_Width, m_Height,
                    alpha ? StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha : StbImageWriteSharp.ColorComponents.RedGreenBlue, stream);
                return stream.ToArray();
            }
        }

        public byte[] EncodeToJPG()
        {
            return EncodeToJPG(75);
        }

        public byte[] EncodeToJPG(int quality)
        {
            CheckReadable();
            var writer = new StbImageWriteSharp.ImageWriter();
            using (var stream = new MemoryStream())
            {
                writer.WriteJpg(TopDown(3), m_Width, m_Height, StbImageWriteSharp.ColorComponents.RedGreenBlue, stream, Mathf.Clamp(quality, 1, 100));
                return stream.ToArray();
            }
        }

        internal static Texture2D FromImageBytes(byte[] data, string name)
        {
            var texture = new Texture2D(2, 2);
            texture.LoadImage(data);
            texture.name = name ?? "";
            return texture;
        }
    }
}
