// Stand-in for UnityEngine.AssetBundleManifest (Unity engine): the bundle list, hashes and dependencies, read from the manifest bundle's AssetBundleManifest.json ({"bundles":{"<name>":{"hash":..., "dependencies":[...]}}}).
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public class AssetBundleManifest : Object
    {
        readonly List<string> m_Names = new List<string>();
        readonly Dictionary<string, Hash128> m_Hashes = new Dictionary<string, Hash128>(StringComparer.Ordinal);
        readonly Dictionary<string, string[]> m_Dependencies = new Dictionary<string, string[]>(StringComparer.Ordinal);

        AssetBundleManifest() { }

        internal static AssetBundleManifest Parse(string json)
        {
            var manifest = new AssetBundleManifest { name = "AssetBundleManifest" };
            var bundles = JObject.Parse(json)["bundles"] as JObject;
            if (bundles == null) return manifest;
            foreach (var p in bundles.Properties())
            {
                manifest.m_Names.Add(p.Name);
                manifest.m_Hashes[p.Name] = Hash128.Parse((string)p.Value["hash"]);
                var deps = new List<string>();
                if (p.Value["dependencies"] is JArray arr)
                    foreach (var d in arr) deps.Add((string)d);
                manifest.m_Dependencies[p.Name] = deps.ToArray();
            }
            return manifest;
        }

        public string[] GetAllAssetBundles()
        {
            return m_Names.ToArray();
        }

        /// <summary>Bundle names with a variant ("name.variant"); the manifest format has none.</summary>
        public string[] GetAllAssetBundlesWithVariant()
        {
            return m_Names.FindAll(n => n.IndexOf('.') >= 0).ToArray();
        }

        /// <summary>The zero hash for a bundle the manifest doesn't list.</summary>
        public Hash128 GetAssetBundleHash(string assetBundleName)
        {
            Hash128 h;
            return assetBundleName != null && m_Hashes.TryGetValue(assetBundleName, out h) ? h : new Hash128();
        }

        public string[] GetDirectDependencies(string assetBundleName)
        {
            string[] d;
            return assetBundleName != null && m_Dependencies.TryGetValue(assetBundleName, out d) ? (string[])d.Clone() : new string[0];
        }

        /// <summary>Every bundle reached through dependencies, nearest first.</summary>
        public string[] GetAllDependencies(string assetBundleName)
        {
            var result = new List<string>();
            var queue = new Queue<string>(GetDirectDependencies(assetBundleName));
            while (queue.Count > 0)
            {
                string n = queue.Dequeue();
                if (n == assetBundleName || result.Contains(n)) continue;
                result.Add(n);
                foreach (var d in GetDirectDependencies(n)) queue.Enqueue(d);
            }
            return result.ToArray();
        }
    }
}
