// Stand-in for AssetBundles.AssetBundleManager (Unity's "AssetBundle Manager" sample as this app customised it): downloads the platform manifest and the bundles over HTTP from the URL set, keeps them loaded with their dependencies, and hands out their assets and scenes.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace AssetBundles
{
    /// <summary>A downloaded bundle and how many loads hold it.</summary>
    public class LoadedAssetBundle
    {
        public AssetBundle m_AssetBundle;
        public int m_ReferencedCount;

        public LoadedAssetBundle(AssetBundle assetBundle)
        {
            m_AssetBundle = assetBundle;
            m_ReferencedCount = 1;
        }
    }

    /// <summary>
    /// Static front with a hidden driver object ("AssetBundleManager", kept across scenes) whose Update finishes
    /// downloads and advances the pending operations. The manifest bundle is downloaded plainly; every other bundle
    /// goes through WWW.LoadFromCacheOrDownload with the hash the manifest gives, so an unchanged bundle comes from
    /// the cache. A bundle asked for before the manifest has arrived waits for it.
    /// </summary>
    public class AssetBundleManager : MonoBehaviour
    {
        private static string s_BaseDownloadingURL = "";
        private static string s_ManifestBundleName;
        private static AssetBundleManager s_Driver;
        private static bool s_Pumping;
        private static readonly Dictionary<string, LoadedAssetBundle> s_LoadedAssetBundles = new Dictionary<string, LoadedAssetBundle>();
        private static readonly Dictionary<string, WWW> s_DownloadingWWWs = new Dictionary<string, WWW>();
        private static readonly Dictionary<string, int> s_PendingReferences = new Dictionary<string, int>();
        private static readonly Dictionary<string, string> s_DownloadingErrors = new Dictionary<string, string>();
        private static readonly Dictionary<string, string[]> s_Dependencies = new Dictionary<string, string[]>();
        private static readonly List<string> s_WaitingForManifest = new List<string>();
        private static readonly List<AssetBundleLoadOperation> s_InProgressOperations = new List<AssetBundleLoadOperation>();

        /// <summary>The platform's manifest, null until Initialize's download has finished.</summary>
        public static AssetBundleManifest AssetBundleManifestObject { get; private set; }

        /// <summary>url is the folder that holds one folder per platform, e.g. "http://host/res/AssetBundles/".</summary>
        public static void SetSourceAssetBundleURL(string absolutePath)
        {
            if (!absolutePath.EndsWith("/"))
                absolutePath += "/";
            s_BaseDownloadingURL = absolutePath + Utility.GetPlatformName() + "/";
        }

        /// <summary>Starts loading the manifest of the running platform; the operation ends when it is loaded (or failed).</summary>
        public static AssetBundleLoadManifestOperation Initialize()
        {
            return Initialize(Utility.GetPlatformName());
        }

        private static AssetBundleLoadManifestOperation Initialize(string manifestAssetBundleName)
        {
            EnsureDriver();
            s_ManifestBundleName = manifestAssetBundleName;
            // A failed earlier attempt is forgotten so that this call downloads again.
            s_DownloadingErrors.Remove(manifestAssetBundleName);
            LoadAssetBundleInternal(manifestAssetBundleName, true);
            var operation = new AssetBundleLoadManifestOperation(manifestAssetBundleName, "AssetBundleManifest", typeof(AssetBundleManifest));
            s_InProgressOperations.Add(operation);
            return operation;
        }

        /// <summary>Loads the bundle (and its dependencies) if needed, then the named asset of the given type from it.</summary>
        public static AssetBundleLoadAssetOperation LoadAssetAsync(string assetBundleName, string assetName, Type type)
        {
            EnsureDriver();
            LoadAssetBundle(assetBundleName);
            var operation = new AssetBundleLoadAssetOperationFull(assetBundleName, assetName, type);
            s_InProgressOperations.Add(operation);
            return operation;
        }

        /// <summary>Loads the bundle (and its dependencies) if needed, then the scene, added to the open ones or replacing them.</summary>
        public static AssetBundleLoadOperation LoadLevelAsync(string assetBundleName, string levelName, bool isAdditive)
        {
            EnsureDriver();
            LoadAssetBundle(assetBundleName);
            var operation = new AssetBundleLoadLevelOperation(assetBundleName, levelName, isAdditive);
            s_InProgressOperations.Add(operation);
            return operation;
        }

        /// <summary>Drops one hold on the bundle and on each of its dependencies; a bundle nobody holds is unloaded.</summary>
        public static void UnloadAssetBundle(string assetBundleName)
        {
            if (!s_LoadedAssetBundles.ContainsKey(assetBundleName))
                return;
            UnloadAssetBundleInternal(assetBundleName);
            string[] dependencies;
            if (s_Dependencies.TryGetValue(assetBundleName, out dependencies))
            {
                foreach (var dependency in dependencies)
                    UnloadAssetBundleInternal(dependency);
                if (!s_LoadedAssetBundles.ContainsKey(assetBundleName))
                    s_Dependencies.Remove(assetBundleName);
            }
        }

        /// <summary>The loaded bundle once it and all its dependencies are loaded; error is set if any of them failed.</summary>
        public static LoadedAssetBundle GetLoadedAssetBundle(string assetBundleName, out string error)
        {
            if (s_DownloadingErrors.TryGetValue(assetBundleName, out error))
                return null;

            LoadedAssetBundle bundle;
            if (!s_LoadedAssetBundles.TryGetValue(assetBundleName, out bundle))
                return null;

            string[] dependencies;
            if (!s_Dependencies.TryGetValue(assetBundleName, out dependencies))
                return bundle;

            foreach (var dependency in dependencies)
            {
                if (s_DownloadingErrors.TryGetValue(dependency, out error))
                    return null;
                if (!s_LoadedAssetBundles.ContainsKey(dependency))
                    return null;
            }
            return bundle;
        }

        private static void EnsureDriver()
        {
            if (s_Driver != null)
                return;
            // The driver is kept across scenes, so a destroyed one means the player was reset: start afresh.
            if (!ReferenceEquals(s_Driver, null))
                Forget();
            var go = new GameObject("AssetBundleManager");
            s_Driver = go.AddComponent<AssetBundleManager>();
            DontDestroyOnLoad(go);
        }

        private static void LoadAssetBundle(string assetBundleName)
        {
            if (AssetBundleManifestObject == null)
            {
                if (s_ManifestBundleName == null)
                {
                    s_DownloadingErrors[assetBundleName] = "AssetBundleManager is not initialized: call AssetBundleManager.Initialize() first.";
                    Debug.LogError(s_DownloadingErrors[assetBundleName]);
                    return;
                }
                // The hash and the dependencies come from the manifest, which is still on its way.
                s_DownloadingErrors.Remove(assetBundleName);
                s_WaitingForManifest.Add(assetBundleName);
                return;
            }

            // Every load holds the bundle and each of its dependencies once; UnloadAssetBundle lets go of them again.
            LoadAssetBundleInternal(assetBundleName, false);
            string[] dependencies = AssetBundleManifestObject.GetAllDependencies(assetBundleName);
            if (dependencies == null || dependencies.Length == 0)
                return;
            s_Dependencies[assetBundleName] = dependencies;
            foreach (var dependency in dependencies)
                LoadAssetBundleInternal(dependency, false);
        }

        /// <summary>Holds the bundle once more, downloading it if it is neither loaded nor on its way.</summary>
        private static void LoadAssetBundleInternal(string assetBundleName, bool isLoadingAssetBundleManifest)
        {
            LoadedAssetBundle bundle;
            if (s_LoadedAssetBundles.TryGetValue(assetBundleName, out bundle))
            {
                bundle.m_ReferencedCount++;
                return;
            }
            if (s_DownloadingWWWs.ContainsKey(assetBundleName))
            {
                s_PendingReferences[assetBundleName]++;
                return;
            }

            s_DownloadingErrors.Remove(assetBundleName);
            string url = s_BaseDownloadingURL + assetBundleName;
            WWW download = isLoadingAssetBundleManifest
                ? new WWW(url)
                : WWW.LoadFromCacheOrDownload(url, AssetBundleManifestObject.GetAssetBundleHash(assetBundleName));
            s_DownloadingWWWs.Add(assetBundleName, download);
            s_PendingReferences[assetBundleName] = 1;
        }

        private static void UnloadAssetBundleInternal(string assetBundleName)
        {
            LoadedAssetBundle bundle;
            if (!s_LoadedAssetBundles.TryGetValue(assetBundleName, out bundle))
                return;
            if (--bundle.m_ReferencedCount > 0)
                return;
            bundle.m_AssetBundle.Unload(false);
            s_LoadedAssetBundles.Remove(assetBundleName);
        }

        /// <summary>Finishes the downloads that are done and advances the operations; run every frame by the driver and by polled operations.</summary>
        internal static void Pump()
        {
            // A scene loaded from an operation may start new loads, or poll one, while this runs.
            if (s_Pumping)
                return;
            s_Pumping = true;
            try
            {
                PumpOnce();
            }
            finally
            {
                s_Pumping = false;
            }
        }

        private static void PumpOnce()
        {
            if (s_DownloadingWWWs.Count > 0)
            {
                var finished = new List<string>();
                foreach (var pair in s_DownloadingWWWs)
                {
                    WWW download = pair.Value;
                    if (!download.isDone)
                        continue;
                    finished.Add(pair.Key);
                    if (!string.IsNullOrEmpty(download.error))
                    {
                        s_DownloadingErrors[pair.Key] = string.Format("Failed downloading bundle {0} from {1}: {2}", pair.Key, download.url, download.error);
                        continue;
                    }
                    AssetBundle assetBundle = download.assetBundle;
                    if (assetBundle == null)
                    {
                        s_DownloadingErrors[pair.Key] = string.Format("{0} is not a valid asset bundle.", pair.Key);
                        continue;
                    }
                    s_LoadedAssetBundles.Add(pair.Key, new LoadedAssetBundle(assetBundle) { m_ReferencedCount = s_PendingReferences[pair.Key] });
                }
                foreach (var key in finished)
                {
                    s_DownloadingWWWs[key].Dispose();
                    s_DownloadingWWWs.Remove(key);
                    s_PendingReferences.Remove(key);
                }
            }

            if (s_WaitingForManifest.Count > 0)
            {
                string manifestError = null;
                if (AssetBundleManifestObject != null || (s_ManifestBundleName != null && s_DownloadingErrors.TryGetValue(s_ManifestBundleName, out manifestError)))
                {
                    var waiting = s_WaitingForManifest.ToArray();
                    s_WaitingForManifest.Clear();
                    foreach (var name in waiting)
                    {
                        if (manifestError != null)
                            s_DownloadingErrors[name] = "The manifest could not be loaded: " + manifestError;
                        else
                            LoadAssetBundle(name);
                    }
                }
            }

            for (int i = 0; i < s_InProgressOperations.Count;)
            {
                if (!s_InProgressOperations[i].Update())
                    s_InProgressOperations.RemoveAt(i);
                else
                    i++;
            }
        }

        private static void Forget()
        {
            foreach (var download in s_DownloadingWWWs.Values)
                download.Dispose();
            foreach (var bundle in s_LoadedAssetBundles.Values)
                if (bundle.m_AssetBundle != null)
                    bundle.m_AssetBundle.Unload(false);
            s_DownloadingWWWs.Clear();
            s_PendingReferences.Clear();
            s_LoadedAssetBundles.Clear();
            s_DownloadingErrors.Clear();
            s_Dependencies.Clear();
            s_WaitingForManifest.Clear();
            s_InProgressOperations.Clear();
            s_ManifestBundleName = null;
            AssetBundleManifestObject = null;
        }

        internal static void SetManifest(AssetBundleManifest manifest)
        {
            AssetBundleManifestObject = manifest;
        }

        private void Update()
        {
            Pump();
        }
    }
}
