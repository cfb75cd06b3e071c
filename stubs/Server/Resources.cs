// Stand-in for the backend's resource server: builds the asset bundles from src/Assets/AssetBundles and serves them
// with images, texts and audio under /res.
using System;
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

        private static string Md5(string path)
        {
            using var stream = File.OpenRead(path);
            return Convert.ToHexString(MD5.HashData(stream)).ToLowerInvariant();
        }
    }
}
