/*
 * Loads assets from named asset bundles through AssetBundleManager and hands each result to a
 * callback, running the work as Unity coroutines on this service. Each asset kind maps to a fixed
 * bundle name: "gui", "uiatlas", "uisprite", "models", "effect" or "audios". GUI, model and effect
 * loaders instantiate the loaded prefab, while the other loaders return the asset itself. Every
 * Task overload wraps its callback overload in a TaskCompletionSource. Setup must run first: it
 * publishes the static Instance and sets the flag on InitAssetBundlesFinished, which gates atlas
 * loading.
 */
using System;
using System.Collections;
using AssetBundles;
using UnityEngine;
using System.Threading.Tasks;
using UnityEngine.U2D;
using UniRx;
using FensaBex.Common;


namespace TaldeTec
{
    using global::System;
    
    
    
    public class ResourceService : ResourceServiceBase
    {
        
        /// <summary>
        /// Set only by the InitAssetBundlesFinished subscription; until then LoadUIAtlasAsync
        /// refuses to load.
        /// </summary>
        private bool _isInitAssetBundlesFinished = false;
        public static ResourceService Instance
        {
            get;
            private set;
        }
        
        public override void Setup()
        {
            base.Setup();
            // Assigned on every Setup, so the last service set up becomes the static Instance.
            Instance = this;

            OnEvent<InitAssetBundlesFinished>()
                .Subscribe(_ =>
                {
                    _isInitAssetBundlesFinished = true;
                });
        }

        public void LoadGuiAsync(string guiName, Action<GameObject> callback)
        {
            // The loaded prefab is instantiated before the callback runs, so the caller receives a
            // scene object.
            StartCoroutine(LoadAsset<GameObject>("gui", guiName, r => { callback(Instantiate(r)); }));
        }

        public async Task<GameObject> LoadGuiAsync(string guiName)
        {
            var tcs = new TaskCompletionSource<GameObject>();
            // The Task completes only when the callback runs, which happens only if the coroutine
            // gets a request.
            LoadGuiAsync(guiName, r => tcs.SetResult(r));
            var result = await tcs.Task;
            return result;
        }

        public void LoadPrefabAsync(string guiName, Action<GameObject> callback)
        {
            // Same "gui" bundle as LoadGuiAsync, but the callback receives the prefab asset
            // itself, not a copy.
            StartCoroutine(LoadAsset<GameObject>("gui", guiName, r => { callback(r); }));
        }

        public async Task<GameObject> LoadPrefabAsync(string guiName)
        {
            var tcs = new TaskCompletionSource<GameObject>();
            LoadPrefabAsync(guiName, r => tcs.SetResult(r));
            var result = await tcs.Task;
            return result;
        }

        public void LoadUIAtlasAsync(string assetName, Action<UnityEngine.U2D.SpriteAtlas> callback)
        {
            // Only atlas loading checks this flag; the other loaders go straight to
            // AssetBundleManager.
            if (!_isInitAssetBundlesFinished)
            {
                Debug.LogError($"试图载入{assetName}图集，但AssetBundles 未初始化完成，无法载入资源！");
                // The callback is not invoked on this path.
                return;
            } 
            
            Debug.Log($"加载图集{assetName}");
            StartCoroutine(LoadAsset<UnityEngine.U2D.SpriteAtlas>("uiatlas", assetName, r => { callback(r); }));
        }

        public void LoadTexture2DAsync(string spriteName, Action<Texture2D> callback)
        {
            StartCoroutine(LoadAsset<Texture2D>("uisprite", spriteName, r => { callback(r); }));
        }

        public async Task<Texture2D> LoadTexture2DAsync(string spriteName)
        {
            var tcs = new TaskCompletionSource<Texture2D>();
            LoadTexture2DAsync(spriteName, r => tcs.SetResult(r));
            var result = await tcs.Task;
            return result;
        }

        public void LoadSpritesAsync(string spriteName, Action<Sprite[]> callback)
        {
            // Uses the "uisprite" bundle like LoadTexture2DAsync, but asks for every Sprite under
            // the name, such as the slices of one texture.
            StartCoroutine(LoadAssets<Sprite>("uisprite", spriteName, r => { callback(r); }));
        }

        public async Task<Sprite[]> LoadSpritesAsync(string spriteName)
        {
            var tcs = new TaskCompletionSource<Sprite[]>();
            LoadSpritesAsync(spriteName, r => tcs.SetResult(r));
            var result = await tcs.Task;
            return result;
        }

        public void LoadModelAsync(string modelName,Action<GameObject> callback)
        {
            StartCoroutine(LoadAsset<GameObject>("models", modelName, r => 
            { 
                callback(Instantiate(r)); 
            }));
        }

        public async Task<GameObject> LoadModelAsync(string modelName)
        {
            var tcs = new TaskCompletionSource<GameObject>();
            LoadModelAsync(modelName, r => tcs.SetResult(r));
            var result = await tcs.Task;
            return result;
        }

        public void LoadEffectAsync(string effectName, Action<GameObject> callback)
        {
            StartCoroutine(LoadAsset<GameObject>("effect", effectName, r => { callback(Instantiate(r)); }));
        }

        public async Task<GameObject> LoadEffectAsync(string effectName)
        {
            var tcs = new TaskCompletionSource<GameObject>();
            LoadEffectAsync(effectName, r => tcs.SetResult(r));
            var result = await tcs.Task;
            return result;
        }

        public void LoadAudioClipAsync(string audioName, Action<AudioClip> callback)
        {
            StartCoroutine(LoadAsset<AudioClip>("audios", audioName, r => { callback(r); }));
        }

        public async Task<AudioClip> LoadAudioClipAsync(string audioName)
        {
            var tcs = new TaskCompletionSource<AudioClip>();
            LoadAudioClipAsync(audioName, r => tcs.SetResult(r));
            var result = await tcs.Task;
            return result;
        }

        public string GetVideoUrl(string videoName)
        {
            // The server base is joined with no separator, so a base of "a/" with name "b.mp4"
            // gives "a/Videos/b.mp4".
            return $"{UrlHelper.GetResourceSeverUrl()}Videos/{videoName}";
        }

        public string GetInnerVideoUrl(string videoName)
        {
            // Points into StreamingAssets, so the video ships with the build rather than a server.
            return $"{Application.streamingAssetsPath}/InnerVideos/{videoName}";
        }

        public void LoadSceneAsync(string sceneName,Action finishCallback = null)
        {
            StartCoroutine(LoadLevelAsync(sceneName,finishCallback));
        }
        
        /// <summary>
        /// The source URL has to be set before Initialize, because the manager loads its bundles
        /// from that root.
        /// </summary>
        protected IEnumerator Initialize()
        {
            AssetBundleManager.SetSourceAssetBundleURL(UrlHelper.GetAssetBundlesRootUrl() + "AssetBundles/");
            var request = AssetBundleManager.Initialize();
            if (request != null)
                yield return StartCoroutine(request);
        }

        private IEnumerator LoadAsset<T>(string assetBundleName, string assetName, Action<T> callback) where T : UnityEngine.Object
        {
            var request = AssetBundleManager.LoadAssetAsync(assetBundleName, assetName, typeof(T));
            // With no request, the coroutine ends and callback is never called.
            if (request == null)
                yield break;
            yield return StartCoroutine(request);
            // The callback runs after the request coroutine finishes, on the main thread.
            callback(request.GetAsset<T>());
        }

        private IEnumerator LoadAssets<T>(string assetBundleName, string assetName, Action<T[]> callback) where T : UnityEngine.Object
        {
            var request = AssetBundleManager.LoadAssetAsync(assetBundleName, assetName, typeof(T));
            if (request == null)
                yield break;
            yield return StartCoroutine(request);
            // Returns all assets of type T under assetName rather than only the first.
            var t = request.GetAssets<T>();
            callback(t);
        }

        private IEnumerator LoadLevelAsync(string sceneName, Action finish)
        {
            // The bundle name is the lowercased scene name and the level name is unchanged, so
            // "Main" loads level "Main" from bundle "main"; false loads it non-additively.
            var request = AssetBundleManager.LoadLevelAsync(sceneName.ToLower(), sceneName.ToString(), false);
            if (request == null)
                yield break;
            yield return StartCoroutine(request);
            finish?.Invoke();
        }

        public void UnLoadAssets(string assetBundleName, Action callback = null)
        {
            AssetBundleManager.UnloadAssetBundle(assetBundleName);
            // Invoked synchronously right after the unload call, with no yield.
            callback?.Invoke();
        }
    }
}
