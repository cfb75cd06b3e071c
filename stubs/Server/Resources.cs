// Stand-in for the backend's resource server: builds the asset bundles from src/Assets/AssetBundles and serves them
// with images, texts and audio under /res.
using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json.Nodes;

namespace TaldeTec.Server
{
    public static class Resources
    {
        public const string Platform = "Android";

        /// <summary>
        /// Writes the served folder: res/ of the server stand-in (images, texts, audio) copied, and
        /// AssetBundles/Android/ with one zip a folder of src/Assets/AssetBundles, the manifest bundle
        /// and AbInfos.json written by the app's own AbFileInfoGenerator. Returns the folder.
        /// </summary>
        public static string Build(string repoRoot)
        {
            var served = Path.Combine(Path.GetTempPath(), "taldetec-server-res-" + Environment.ProcessId);
            if (Directory.Exists(served))
                Directory.Delete(served, true);
            Directory.CreateDirectory(served);
            var res = Path.Combine(repoRoot, "stubs", "Server", "res");
            if (Directory.Exists(res))
            {
                foreach (var file in Directory.GetFiles(res, "*", SearchOption.AllDirectories))
                {
                    var target = Path.Combine(served, Path.GetRelativePath(res, file));
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(file, target);
                }
            }

            var bundles = Path.Combine(served, "AssetBundles", Platform);
            Directory.CreateDirectory(bundles);
            var manifest = new JsonObject();
            var source = Path.Combine(repoRoot, "src", "Assets", "AssetBundles");
            if (Directory.Exists(source))
            {
                foreach (var folder in Directory.GetDirectories(source).OrderBy(d => d))
                {
                    var name = Path.GetFileName(folder).ToLowerInvariant();
                    var bundle = Path.Combine(bundles, name);
                    // Each bundle is a plain zip of the folder, not a Unity-built asset bundle,
                    // and its hash is the zip's MD5 rather than Unity's bundle hash.
                    ZipFile.CreateFromDirectory(folder, bundle);
                    manifest[name] = new JsonObject { ["hash"] = Md5(bundle), ["dependencies"] = new JsonArray() };
                }
            }
            // The manifest bundle is named after the platform, as Unity names it after its output
            // folder, but it holds only a JSON entry listing each bundle's hash and an empty
            // dependency list.
            using (var zip = ZipFile.Open(Path.Combine(bundles, Platform), ZipArchiveMode.Create))
            using (var writer = new StreamWriter(zip.CreateEntry("AssetBundleManifest.json").Open()))
            {
                writer.Write(new JsonObject { ["bundles"] = manifest }.ToJsonString());
            }
            FensaBex.Common.AbFileInfoGenerator.Generate(bundles, "AbInfos.json");
            return served;
        }

        /// <summary>A 5-second MP4 header (ftyp, moov with mvhd), the placeholder for any video the server does not have.</summary>
        public static readonly byte[] BlankMp4 = MakeMp4(5);

        private static byte[] MakeMp4(int seconds)
        {
            // The movie header has no tracks and no media data follows, so the file carries a
            // duration of 5000 units at 1000 per second but no frames.
            var mvhd = new byte[8 + 100];
            Box(mvhd, 0, mvhd.Length, "mvhd");
            Int(mvhd, 8 + 12, 1000); // timescale
            Int(mvhd, 8 + 16, seconds * 1000); // duration
            var mp4 = new byte[16 + 8 + mvhd.Length];
            Box(mp4, 0, 16, "ftyp");
            System.Text.Encoding.ASCII.GetBytes("isom").CopyTo(mp4, 8);
            Box(mp4, 16, 8 + mvhd.Length, "moov");
            mvhd.CopyTo(mp4, 24);
            return mp4;
        }

        private static void Box(byte[] d, int at, int size, string type)
        {
            Int(d, at, size);
            System.Text.Encoding.ASCII.GetBytes(type).CopyTo(d, at + 4);
        }

        private static void Int(byte[] d, int at, int value)
        {
            d[at] = (byte)(value >> 24);
            d[at + 1] = (byte)(value >> 16);
            d[at + 2] = (byte)(value >> 8);
            d[at + 3] = (byte)value;
        }

        /// <summary>A 4x4 white PNG, the placeholder for any image the server does not have.</summary>
        public static readonly byte[] BlankPng = MakePng(4, 4);

        /// <summary>About one second of silence: MPEG-1 Layer III frames (32 kbit/s, 44.1 kHz, mono) with empty side info.</summary>
        public static readonly byte[] SilentMp3 = Enumerable.Repeat(new byte[] { 0xFF, 0xFB, 0x10, 0xC0 }.Concat(new byte[100]), 38).SelectMany(f => f).ToArray();

        private static byte[] MakePng(int width, int height)
        {
            var raw = new MemoryStream();
            for (var y = 0; y < height; y++)
            {
                raw.WriteByte(0); // filter: none
                for (var x = 0; x < width * 4; x++)
                    raw.WriteByte(255);
            }
            var packed = new MemoryStream();
            using (var z = new ZLibStream(packed, CompressionLevel.Optimal, true))
                raw.WriteTo(z);
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var header = new byte[13];
            BinaryPrimitives.WriteInt32BigEndian(header, width);
            BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
            header[8] = 8; // bit depth
            header[9] = 6; // RGBA
            Chunk(png, "IHDR", header);
            Chunk(png, "IDAT", packed.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        private static void Chunk(Stream png, string type, byte[] data)
        {
            var buffer = new byte[4];
            BinaryPrimitives.WriteInt32BigEndian(buffer, data.Length);
            png.Write(buffer);
            var typed = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            png.Write(typed);
            BinaryPrimitives.WriteUInt32BigEndian(buffer, Crc32(typed));
            png.Write(buffer);
        }

        private static uint Crc32(byte[] data)
        {
            var crc = 0xFFFFFFFFu;
            foreach (var b in data)
            {
                crc ^= b;
                for (var k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? 0xEDB88320u ^ (crc >> 1) : crc >> 1;
            }
            return ~crc;
        }

        private static string Md5(string path)
        {
            using var stream = File.OpenRead(path);
            return Convert.ToHexString(MD5.HashData(stream)).ToLowerInvariant();
        }
    }
}
