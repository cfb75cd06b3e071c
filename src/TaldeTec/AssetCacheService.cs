/*
 * Downloads textures, text and audio clips from a resource server and keeps each successful result
 * in memory, so a later request for the same asset type and path is answered without downloading
 * again. Each asset kind has a callback method and a Task method. The Task method waits on the
 * callback method through a TaskCompletionSource. Each callback method either reads the dictionary
 * or runs DownloadAsset as a UniRx coroutine that emits one value and then completes, and casts
 * that value to the requested type. Setup exposes the service through a static Instance property.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FensaBex.Common;
using UniRx;
using System.Collections;
using Newtonsoft.Json;
using uFrame.IOC;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;
namespace TaldeTec
{
    public class AssetCacheService : AssetCacheServiceBase
    {
           /// <summary>
           /// Holds assets of mixed types keyed by "&lt;AssetType&gt;/&lt;shortUrl&gt;" and read
           /// back with "as" casts. Only non-null downloads are added, so a failed asset is fetched
           /// again on the next request.
           /// </summary>
           readonly Dictionary<string ,object> _caches = new Dictionary<string, object>();

        [Inject]
        public UserService UserService { get; set; }
        public static AssetCacheService Instance { get; private set; }
        public override void Setup()
        {
            base.Setup();
            // Instance stays null until Setup has run, so static callers must wait for service
            // setup.
            Instance = this;
        }

        public override void Loaded()
        {
            base.Loaded();

            this.OnEvent<LogoutEvent>().Subscribe(Logout);
        }

        private void Logout(LogoutEvent ent)
        {
        }




        public async void LoadTexture2DFromServer(string shortUrl, Action<Texture2D> callback)
        {
            // The enum name forms the prefix: shortUrl "ab.png" gives the key "Texture2D/ab.png".
            // This keeps a texture and a text asset with the same path apart.
            string key = AssetType.Texture2D + "/" + shortUrl;
            if (_caches.ContainsKey(key))
            {
                callback?.Invoke(_caches[key] as Texture2D);
            }
            else
            {
                // Each asset kind has its own server folder: "Img/" here, "Text/" for text and
                // "Audios/" for audio.
                string url = FensaBex.Common.UrlHelper.GetResourceSeverUrl() + @"Img/" + shortUrl;
                // On a failed download or a null asset DownloadAsset emits null, so the callback
                // receives null.
                var result = await Observable.FromCoroutine<object>(observer => DownloadAsset(AssetType.Texture2D, key, url, observer));
                callback?.Invoke(result as Texture2D);
            }
        }
        public async Task<Texture2D> LoadTexture2DFromServer(string shortUrl)
        {
            var tcs = new TaskCompletionSource<Texture2D>();
            // The result is set from the callback, which a failed download calls with null.
            this.LoadTexture2DFromServer(shortUrl, r => tcs.SetResult(r));
            return await tcs.Task; 
        }

        public async void LoadTextAssetFromServer(string shortUrl, Action<string> callback)
        {
            // The "Text/" key prefix keeps text entries apart from textures and audio stored under
            // the same shortUrl.
            string key = AssetType.Text + "/" + shortUrl;
            if (_caches.ContainsKey(key))
            {
                callback?.Invoke(_caches[key] as string);
            }
            else
            {
                string url = FensaBex.Common.UrlHelper.GetResourceSeverUrl() + @"Text/" + shortUrl;
                var result = await Observable.FromCoroutine<object>(observer => DownloadAsset(AssetType.Text, key, url, observer));
                callback?.Invoke(result as string);
            }
           
        }

        public async Task<string> LoadTextAssetFromServer(string shortUrl)
        {
            var tcs = new TaskCompletionSource<string>();
            // Completes like the texture version: a cache hit finishes at once, and a failed
            // download yields null.
            this.LoadTextAssetFromServer(shortUrl, r => tcs.SetResult(r));
            return await tcs.Task;
        }

        public async void LoadAudioAssetFromServer(string shortUrl,Action<AudioClip> callback)
        {
            // Keys are prefixed with the AudioClip enum name, as in the other loaders.
            string key = AssetType.AudioClip + "/" + shortUrl;
            if (_caches.ContainsKey(key))
            {
                callback?.Invoke(_caches[key] as AudioClip);
            }
            else
            {
                string url = FensaBex.Common.UrlHelper.GetResourceSeverUrl() + @"Audios/" + shortUrl;
                var result = await Observable.FromCoroutine<object>(observer => DownloadAsset(AssetType.AudioClip, key, url, observer));
                callback?.Invoke(result as AudioClip);
            }
            
        }
        public async Task<AudioClip> LoadAudioAssetFromServer(string shortUrl)
        {
            var tcs = new TaskCompletionSource<AudioClip>();
            this.LoadAudioAssetFromServer(shortUrl, r => tcs.SetResult(r));
            return await tcs.Task;
        }


        /// <summary>
        /// name is the cache key, not the file name. The coroutine yields until the WWW request
        /// finishes, then handles the response by asset type. It emits exactly one value and then
        /// completes: the asset, which is also cached, or null.
        /// </summary>
        private IEnumerator DownloadAsset(AssetType assetType, string name,string url, IObserver<object> observer)
        {
    
            Debug.Log(url);
            WWW www = new WWW(url);
            yield return www;
            // An error is logged and emits null without caching anything.
            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.LogError("URL = " + www.url + "\nError = " + www.error);
                observer.OnNext(null);
                observer.OnCompleted();
                yield break;
            }
            if (assetType == AssetType.Byte)
            {
                if (www.texture != null)
                {
                    _caches[name] = www.bytes;
                    observer.OnNext(www.bytes);
                    observer.OnCompleted();
                    yield break;
                }

            }
            else if (assetType == AssetType.Texture2D)
            {
                if (www.texture != null)
                {
                    _caches[name] = www.texture;
                    observer.OnNext(www.texture);
                    observer.OnCompleted();
                    yield break;
                }


            }
            else if (assetType == AssetType.Text)
            {
                if (www.text != null)
                {
                    _caches[name] = www.text;
                    observer.OnNext(www.text);
                    observer.OnCompleted();
                    yield break;
                }

            }
            else if (assetType == AssetType.AudioClip)
            {
                // GetAudioClip builds the clip from the response data, and the clip is cached only
                // when it is non-null.
                AudioClip audioClip = www.GetAudioClip();
                if (audioClip != null)
                {
                    _caches[name] = audioClip;
                    observer.OnNext(audioClip);
                    observer.OnCompleted();
                    yield break;
                }

            }
            else if(assetType == AssetType.AssetBundle)
            {
                if (www.text != null)
                {
                    _caches[name] = www.assetBundle;
                    observer.OnNext(www.assetBundle);
                    observer.OnCompleted();
                    yield break;
                }

            }
            // Reached when the selected branch's null check fails or the asset type matches no
            // branch, so the caller receives null and nothing is cached.
            observer.OnNext(null);
            observer.OnCompleted();
        }


    }
}
