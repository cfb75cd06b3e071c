// Stand-in for UnityEngine.AssetBundle (Unity engine): a bundle is a zip archive with one entry per asset, "<AssetName><ext>": .prefab (prefab JSON), .png/.jpg, .txt/.json/.bytes, .mp3/.wav/.ogg, .mp4; the platform's manifest bundle holds AssetBundleManifest.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using UnityEngine.Video;

namespace UnityEngine
{
    public sealed class AssetBundle : Object
    {
        const string ManifestEntry = "AssetBundleManifest.json";

        // Entry name (as stored) -> bytes, and loaded objects by "entry|kind".
        readonly Dictionary<string, byte[]> m_Entries = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        readonly List<string> m_Order = new List<string>();
        readonly Dictionary<string, Object> m_Loaded = new Dictionary<string, Object>();

        AssetBundle() { }

        // ---- loading bundles ----

        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            // There is no check for a bundle already loaded from the same file, whereas Unity
            // refuses a second load with an error and returns null.
            return Open(File.ReadAllBytes(path), Path.GetFileName(path));
        }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            // The bundle is read synchronously during this call, whereas Unity loads it in the
            // background while the request is pending.
            return new AssetBundleCreateRequest(LoadFromFile(path));
        }

        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            if (binary == null || binary.Length == 0)
            {
                Debug.LogError("AssetBundle.LoadFromMemory: the data is empty");
                return null;
            }
            return Open(binary, null);
        }

        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary)
        {
            return new AssetBundleCreateRequest(LoadFromMemory(binary));
        }

        /// <summary>Reads the zip; null (with Unity's error) when the bytes are not a bundle.</summary>
        internal static AssetBundle Open(byte[] data, string name)
        {
            var bundle = new AssetBundle { name = name ?? "" };
            try
            {
                using (var zip = new ZipArchive(new MemoryStream(data, false), ZipArchiveMode.Read))
                {
                    foreach (var entry in zip.Entries)
                    {
                        if (entry.FullName.EndsWith("/")) continue; // folder
                        using (var s = entry.Open())
                        using (var m = new MemoryStream())
                        {
                            s.CopyTo(m);
                            bundle.m_Entries[entry.FullName] = m.ToArray();
                        }
                        bundle.m_Order.Add(entry.FullName);
                    }
                }
            }
            catch (InvalidDataException)
            {
                Debug.LogError("Failed to decompress data for the AssetBundle '" + (name ?? "Memory") + "'.");
                return null;
            }
            return bundle;
        }

        // ---- contents ----

        /// <summary>The entry names, lower case (e.g. "logingui.prefab").</summary>
        public string[] GetAllAssetNames()
        {
            // Unity returns full lower-case project paths of the assets, but here only the zip
            // entry names are returned, lower-cased.
            var names = new List<string>();
            foreach (var e in m_Order)
                if (!e.EndsWith(".unity", StringComparison.OrdinalIgnoreCase)) names.Add(e.ToLowerInvariant());
            return names.ToArray();
        }

        public Object LoadAsset(string name)
        {
            return LoadAsset(name, typeof(Object));
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            return (T)LoadAsset(name, typeof(T));
        }

        /// <summary>The asset of that name (case-insensitive, with or without extension or path) that can be given as type; null if none.</summary>
        public Object LoadAsset(string name, Type type)
        {
            CheckAlive();
            if (name == null) throw new ArgumentException("The input asset name cannot be null.");
            if (type == null) type = typeof(Object);
            foreach (var entry in FindEntries(name))
            {
                var asset = Load(entry, type);
                if (asset != null) return asset;
            }
            return null;
        }

        public AssetBundleRequest LoadAssetAsync(string name)
        {
            return LoadAssetAsync(name, typeof(Object));
        }

        public AssetBundleRequest LoadAssetAsync<T>(string name)
        {
            return LoadAssetAsync(name, typeof(T));
        }

        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            // The asset is loaded before the request exists, unlike Unity, which loads it over
            // later frames.
            var asset = LoadAsset(name, type);
            return new AssetBundleRequest(asset, asset == null ? new Object[0] : new[] { asset });
        }

        public Object[] LoadAllAssets()
        {
            return LoadAllAssets(typeof(Object));
        }

        public T[] LoadAllAssets<T>() where T : Object
        {
            return Cast<T>(LoadAllAssets(typeof(T)));
        }

        public Object[] LoadAllAssets(Type type)
        {
            CheckAlive();
            var result = new List<Object>();
            foreach (var entry in m_Order)
            {
                var asset = Load(entry, type ?? typeof(Object));
                if (asset != null) result.Add(asset);
            }
            return result.ToArray();
        }

        /// <summary>Frees the bundle; with true also destroys every asset loaded from it.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (!this) return;
            if (unloadAllLoadedObjects)
                foreach (var o in m_Loaded.Values)
                    if (o) DestroyImmediate(o);
            m_Loaded.Clear();
            m_Entries.Clear();
            m_Order.Clear();
            DestroyImmediate(this);
        }

        // ---- internals ----

        void CheckAlive()
        {
            if (!this) throw new InvalidOperationException("The AssetBundle has been unloaded.");
        }

        static T[] Cast<T>(Object[] all) where T : Object
        {
            var result = new T[all.Length];
            for (int i = 0; i < all.Length; i++) result[i] = (T)all[i];
            return result;
        }

        static string BaseName(string path)
        {
            string file = path;
            int slash = Math.Max(file.LastIndexOf('/'), file.LastIndexOf('\\'));
            if (slash >= 0) file = file.Substring(slash + 1);
            int dot = file.LastIndexOf('.');
            return dot > 0 ? file.Substring(0, dot) : file;
        }

        List<string> FindEntries(string name)
        {
            var found = new List<string>();
            if (name == null) return found;
            string baseName = BaseName(name);
            bool withExtension = Path.HasExtension(name);
            foreach (var entry in m_Order)
            {
                if (string.Equals(entry, name, StringComparison.OrdinalIgnoreCase) ||
                    (withExtension && string.Equals(Path.GetFileName(entry), Path.GetFileName(name), StringComparison.OrdinalIgnoreCase)) ||
                    (!withExtension && string.Equals(BaseName(entry), baseName, StringComparison.OrdinalIgnoreCase)) ||
                    string.Equals(BaseName(entry), name, StringComparison.OrdinalIgnoreCase) || // a name with dots ("OldTown.ARScanGui")
                    (string.Equals(entry, ManifestEntry, StringComparison.OrdinalIgnoreCase) && string.Equals(name, "AssetBundleManifest", StringComparison.OrdinalIgnoreCase)))
                    found.Add(entry);
            }
            return found;
        }

        enum Kind { Prefab, Image, Text, Audio, Video, Manifest, Scene, Other }

        static Kind KindOf(string entry)
        {
            if (string.Equals(Path.GetFileName(entry), ManifestEntry, StringComparison.OrdinalIgnoreCase)) return Kind.Manifest;
            switch (Path.GetExtension(entry).ToLowerInvariant())
            {
                case ".prefab": return Kind.Prefab;
                case ".png":
                case ".jpg":
                case ".jpeg": return Kind.Image;
                case ".txt":
                case ".json":
                case ".bytes":
                case ".xml":
                case ".csv":
                case ".html":
                case ".htm":
                case ".yaml": return Kind.Text;
                case ".mp3":
                case ".wav":
                case ".ogg": return Kind.Audio;
                case ".mp4":
                case ".mov": return Kind.Video;
                case ".unity": return Kind.Scene;
                default: return Kind.Other;
            }
        }

        // The asset an entry gives as that type (cached, so repeated loads return the same object).
        Object Load(string entry, Type type)
        {
            byte[] data;
            if (!m_Entries.TryGetValue(entry, out data)) return null;
            string assetName = BaseName(entry);
            switch (KindOf(entry))
            {
                case Kind.Prefab:
                {
                    if (type.IsAssignableFrom(typeof(GameObject)))
                        return Cached(entry, "prefab", () => LoadPrefab(data, assetName));
                    if (typeof(Component).IsAssignableFrom(type))
                    {
                        var go = (GameObject)Cached(entry, "prefab", () => LoadPrefab(data, assetName));
                        return go == null ? null : go.GetComponent(type);
                    }
                    return null;
                }
                case Kind.Image:
                    if (type.IsAssignableFrom(typeof(Texture2D)))
                        return Cached(entry, "texture", () => Texture2D.FromImageBytes(data, assetName));
                    // Unity gives a Sprite only for a texture imported as one, but here any image
                    // entry yields a sprite over the whole texture with a centred pivot.
                    if (type == typeof(Sprite))
                        return Cached(entry, "sprite", () =>
                        {
                            var tex = (Texture2D)Cached(entry, "texture", () => Texture2D.FromImageBytes(data, assetName));
                            var sprite = Sprite.Create(tex, new Rect(0f, 0f, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                            sprite.name = assetName;
                            return sprite;
                        });
                    return null;
                case Kind.Text:
                    return type.IsAssignableFrom(typeof(TextAsset)) ? Cached(entry, "text", () => TextAsset.FromBytes(data, assetName)) : null;
                case Kind.Audio:
                    return type.IsAssignableFrom(typeof(AudioClip))
                        ? Cached(entry, "audio", () => AudioClip.FromBytes(data, assetName, AudioClip.TypeFromName(entry)))
                        : null;
                case Kind.Video:
                    return type.IsAssignableFrom(typeof(VideoClip)) ? Cached(entry, "video", () => VideoClip.FromBytes(assetName, entry, data)) : null;
                case Kind.Manifest:
                    if (type.IsAssignableFrom(typeof(AssetBundleManifest)))
                        return Cached(entry, "manifest", () => AssetBundleManifest.Parse(TextAsset.FromBytes(data, null).text));
                    return type == typeof(TextAsset) ? Cached(entry, "text", () => TextAsset.FromBytes(data, assetName)) : null;
                default:
                    return type == typeof(TextAsset) ? Cached(entry, "text", () => TextAsset.FromBytes(data, assetName)) : null;
            }
        }

        Object Cached(string entry, string kind, Func<Object> make)
        {
            string key = entry + "|" + kind;
            Object o;
            if (m_Loaded.TryGetValue(key, out o) && o) return o;
            o = make();
            if (o != null) m_Loaded[key] = o;
            return o;
        }

        static GameObject LoadPrefab(byte[] data, string assetName)
        {
            try
            {
                return StandIn.Prefabs.Load(TextAsset.FromBytes(data, null).text);
            }
            catch (Exception e)
            {
                Debug.LogError("Prefab " + assetName + " could not be loaded: " + e.Message);
                return null;
            }
        }
    }
}
