// Stand-in for UnityEngine.Resources (Unity engine): prefabs (JSON, see StandIn.Prefabs) loaded from src/Assets/Resources/<path>.prefab.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Assets are JSON prefab files read from disk under dataPath/Resources and cached by path,
    /// rather than assets built into the player as in Unity.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        static string Folder { get { return Path.Combine(Application.dataPath, "Resources"); } }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        // A prefab for GameObject (or any component type: the prefab's root component of that type); null when there is none.
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (string.IsNullOrEmpty(path)) return null;
            Object asset;
            if (!s_Loaded.TryGetValue(path, out asset) || asset == null)
            {
                // Only .prefab files are looked up, so a request for a texture, a text file or any
                // other non-prefab asset gives null here, where Unity would load it.
                var file = FindFile(path, ".prefab");
                if (file == null) return null;
                asset = StandIn.Prefabs.Load(File.ReadAllText(file));
                asset.name = Path.GetFileNameWithoutExtension(file);
                s_Loaded[path] = asset;
            }
            if (systemTypeInstance.IsInstanceOfType(asset)) return asset;
            if (asset is GameObject go && typeof(Component).IsAssignableFrom(systemTypeInstance))
                return go.GetComponent(systemTypeInstance);
            return null;
        }

        // Resources/<path><ext>, matching names case-insensitively like the asset database does.
        static string FindFile(string path, string ext)
        {
            var dir = Folder;
            if (!Directory.Exists(dir)) return null;
            var parts = path.Replace('\\', '/').Split('/');
            for (int i = 0; i < parts.Length; i++)
            {
                bool last = i == parts.Length - 1;
                string want = last ? parts[i] + ext : parts[i];
                string found = null;
                foreach (var e in last ? Directory.GetFiles(dir) : Directory.GetDirectories(dir))
                    if (string.Equals(Path.GetFileName(e), want, StringComparison.OrdinalIgnoreCase)) { found = e; break; }
                if (found == null) return null;
                dir = found;
            }
            return dir;
        }

        // Forgets the loaded prefab templates (copies made from them stay).
        public static AsyncOperation UnloadUnusedAssets()
        {
            s_Loaded.Clear();
            var op = new AsyncOperation();
            // The operation is done at once, while Unity's completes over later frames; it also
            // drops every cached template, used or not, where Unity frees only assets nothing
            // references.
            op.SetDone();
            return op;
        }
    }
}
