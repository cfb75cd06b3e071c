/*
 * Caches textures for the UI and exposes itself as a static Instance set in Setup. Server images
 * are fetched by short URL through a coroutine and kept per URL; a Task overload wraps the
 * callback form. Icons come from UserService as raw 163x163 ARGB32 pixels and are cut to a circle.
 * They are kept either as the signed-in user's single icon, which is cleared on logout, or per
 * user id.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using FensaBex.Common;
using UniRx;
using UnityEngine;
using UnityEngine.Networking;
using uFrame.IOC;
using Object = UnityEngine.Object;

namespace TaldeTec
{
    public class ImageCacheService : ImageCacheServiceBase
    {
        /// <summary>
        /// 缓存的图片资源
        /// </summary>
        private Texture2D _cachedUserIconTexture;
        /// <summary>
        /// Keyed by short URL; entries are added after downloads and are not removed anywhere in
        /// this class.
        /// </summary>
        private readonly Dictionary<string,Texture2D> _caches = new Dictionary<string, Texture2D>();
        /// <summary>
        /// 用户个人icon缓存
        /// </summary>
        private readonly Dictionary<long,Texture2D> _cacheAllUserIconTextures = new Dictionary<long, Texture2D>();
        /// <summary>
        /// 用户头像
        /// </summary>
        private int mHeadiconWidth = 163;
        private int mHeadiconHeight = 163;

        [Inject] public UserService UserService { get; set; }
        public static ImageCacheService Instance { get; private set; }

        public override void Setup()
        {
            base.Setup();
            Instance = this;
        }

        public override void Loaded()
        {
            base.Loaded();
            _cachedUserIconTexture = null;

            this.OnEvent<LogoutEvent>().Subscribe(Logout);
        }

        private void Logout(LogoutEvent ent)
        {
            _cachedUserIconTexture = null;
        }

        //  下载图片
        public void LoadTexture2DFromServer(string shortUrl,System.Action<Texture2D> callback)
        {
            // A cache hit invokes the callback synchronously, before this method returns.
            if (_caches.ContainsKey(shortUrl))
            {
                callback?.Invoke(_caches[shortUrl]);
            }
            else
            {
                // On failure the callback gets null.
                StartCoroutine(DownloadPicture(shortUrl,callback));
            }
        }

        public async Task<Texture2D> LoadTexture2DFromServer(string shortUrl)
        {
            // A failed download completes this task with null.
            var tcs = new TaskCompletionSource<Texture2D>();
            
            // The callback runs once per call, so SetResult is reached exactly once; on a cache
            // hit the task is already complete before the await.
            LoadTexture2DFromServer(shortUrl, r =>
            {
                tcs.SetResult(r);
            });

            var r = await tcs.Task;
            return r;
        }
        

        public async Task<Texture2D> GetUserIcon()
        {
            if (_cachedUserIconTexture != null)
            {
                return _cachedUserIconTexture;
            }

            // Only a cache miss reaches the server; a null result leaves the cache empty, so the
            // next call tries again.
            var bytes = await UserService.GetUserIcon(UserService.UserId);
            if (bytes != null)
            {
                _cachedUserIconTexture = new Texture2D(mHeadiconWidth, mHeadiconHeight, TextureFormat.ARGB32, false);
                // LoadRawTextureData needs 163 x 163 x 4 = 106,276 bytes for this size and format;
                // Apply uploads the pixels to the GPU.
                _cachedUserIconTexture.LoadRawTextureData(bytes);
                _cachedUserIconTexture.Apply();
                // CutCircle gets a radius of 81.5, half the width, and its result replaces the
                // cached texture.
                _cachedUserIconTexture = UnityUtils.CutCircle(_cachedUserIconTexture, mHeadiconWidth / 2f);
            }
            
            return _cachedUserIconTexture;
        }
        
        /// <summary>
        ///  添加
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public async Task<Texture2D> GetUserIcon(long userId)
        {
            if (_cacheAllUserIconTextures.ContainsKey(userId))
            {
                return _cacheAllUserIconTextures[userId];
            }
            
            var bytes = await TaldeTec.UserService.Instance.GetUserIcon(userId);
            if (bytes != null)
            {
                var tex = new Texture2D(mHeadiconWidth, mHeadiconHeight, TextureFormat.ARGB32, false);
                tex.LoadRawTextureData(bytes);
                tex = UnityUtils.CutCircle(tex, mHeadiconWidth / 2f);
                tex.Apply();
                // Checked again after the await, because another call for the same id may have
                // added it in the meantime, and Dictionary.Add throws on a duplicate key.
                if (!_cacheAllUserIconTextures.ContainsKey(userId))
                {
                    _cacheAllUserIconTextures.Add(userId, tex);
                }
                return tex;
            }
            return null;
        }

        public void SetUserIcon(Texture2D userIcon)
        {
            // A null icon is only logged; it still goes on to replace the cached icon below.
            if (userIcon == null)
            {
                print("SetUserIcon(null)");
            }

            // With no icon cached yet, nothing is stored, so a new icon takes effect only after
            // GetUserIcon has filled the cache once.
            if (_cachedUserIconTexture == null)
            {
                print("_cachedUserIconTextureSetUserIcon(null)");
                return;
            }
                
        
           
                _cachedUserIconTexture = UnityUtils.CutCircle(_cachedUserIconTexture, mHeadiconWidth / 2f);
                _cachedUserIconTexture = userIcon;
                                    
                // The per-user cache is updated only if it already has an entry for the signed-in
                // user, which keeps both caches on the same texture.
                if (_cacheAllUserIconTextures.ContainsKey(UserService.UserId))
                {
                    _cacheAllUserIconTextures[UserService.UserId] = userIcon;
                }
        }
        

        // 开启携程 下载 图片
        private IEnumerator  DownloadPicture(string shortUrl, System.Action<Texture2D> callback)
        {
            // The resource server URL plus "Img/" plus the short URL, with no escaping applied.
            string url = UrlHelper.GetResourceSeverUrl() + "Img/" + shortUrl;
        
            WWW www = new WWW(url);
            
            yield return www;
            
            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.LogError(string.Format("URL = {0}\nError = {1}",www.url,www.error));
            }

            // An error is logged, but the texture is still cached whenever one is present; the
            // callback always runs, with null when nothing came.
            if (www.texture != null)
            {
                _caches[shortUrl] = www.texture;
            }
            callback?.Invoke(www.texture);
        }
    }
}
