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
                    ZipFile.CreateFromDirectory(folder, bundle);
                    manifest[name] = new JsonObject { ["hash"] = Md5(bundle), ["dependencies"] = new JsonArray() };
                }
            }
            using (var zip = ZipFile.Open(Path.Combine(bundles, Platform), ZipArchiveMode.Create))
            using (var writer = new StreamWriter(zip.CreateEntry("AssetBundleManifest.json").Open()))
            {
                writer.Write(new JsonObject { ["bundles"] = manifest }.ToJsonString());
            }
            FensaBex.Common.AbFileInfoGenerator.Generate(bundles, "AbInfos.json");
            return served;
        }

        /// <summary>A 4x4 white PNG, the placeholder for any image the server does not have.</summary>
        public static readonly byte[] BlankPng = MakePng(4, 4);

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
