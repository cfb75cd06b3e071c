// Stand-in for UnityEngine.WWW (Unity engine): a GET through the shared HttpClient (or a file read) that coroutines wait on; LoadFromCacheOrDownload keeps bundles under Application.persistentDataPath/AssetBundleCache/<file>/<hash>.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.Networking;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly string m_Url;
        readonly HttpTransport.Exchange m_Exchange;
        readonly bool m_FromCache;
        readonly string m_BundleName;
        Texture2D m_Texture;
        AssetBundle m_AssetBundle;
        bool m_Disposed;

        public WWW(string url)
        {
            m_Url = url;
            m_Exchange = new HttpTransport.Exchange { Url = url };
            m_Exchange.Start();
        }

        WWW(string url, string cachePath)
        {
            m_Url = url;
            m_BundleName = BundleFileName(url);
            m_FromCache = cachePath != null && File.Exists(cachePath);
            if (m_FromCache)
            {
                m_Exchange = new HttpTransport.Exchange { Url = "file://" + cachePath };
            }
            else
            {
                m_Exchange = new HttpTransport.Exchange { Url = url };
                if (cachePath != null)
                {
                    var exchange = m_Exchange;
                    exchange.Finished = () => StoreInCache(exchange, cachePath);
                }
            }
            m_Exchange.Start();
        }

        // ---- asset bundle cache ----

        public static WWW LoadFromCacheOrDownload(string url, int version)
        {
            return LoadFromCacheOrDownload(url, version, 0);
        }

        public static WWW LoadFromCacheOrDownload(string url, int version, uint crc)
        {
            // crc is ignored here as well, where Unity checks a nonzero CRC.
            return new WWW(url, CachePath(url, "v" + version));
        }

        public static WWW LoadFromCacheOrDownload(string url, Hash128 hash)
        {
            return LoadFromCacheOrDownload(url, hash, 0);
        }

        /// <summary>A bundle already cached under this hash is read from disk; otherwise it is downloaded and cached. The zero hash is not cached.</summary>
        public static WWW LoadFromCacheOrDownload(string url, Hash128 hash, uint crc)
        {
            // crc is ignored in this stub. Unity compares a nonzero CRC with the bundle's contents
            // and reports an error when they differ.
            return new WWW(url, hash.isValid ? CachePath(url, hash.ToString()) : null);
        }

        static string BundleFileName(string url)
        {
            string path = url ?? "";
            int q = path.IndexOfAny(new[] { '?', '#' });
            if (q >= 0) path = path.Substring(0, q);
            int slash = path.LastIndexOf('/');
            return slash >= 0 ? path.Substring(slash + 1) : path;
        }

        static string CachePath(string url, string key)
        {
            string name = BundleFileName(url);
            foreach (char c in Path.GetInvalidFileNameChars()) name = name.Replace(c, '_');
            if (name.Length == 0) name = "_";
            return Path.Combine(Application.persistentDataPath, "AssetBundleCache", name, key);
        }

        static void StoreInCache(HttpTransport.Exchange exchange, string cachePath)
        {
            if (exchange.NetworkError || exchange.ResponseCode >= 400 || exchange.Data == null) return;
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(cachePath));
                string temp = cachePath + "." + Guid.NewGuid().ToString("N") + ".part";
                File.WriteAllBytes(temp, exchange.Data);
                File.Move(temp, cachePath, true);
            }
            catch (IOException e)
            {
                Debug.LogWarning("Could not cache " + exchange.Url + ": " + e.Message);
            }
        }

        // ---- state ----

        public override bool keepWaiting { get { return !isDone; } }

        public string url { get { return m_Url; } }

        public bool isDone { get { return m_Exchange.IsDone; } }

        public float progress { get { return m_Exchange.DownloadProgress; } }

        /// <summary>Bytes received so far (0 when the bundle came from the cache).</summary>
        public int bytesDownloaded
        {
            get { return m_FromCache ? 0 : (int)Math.Min(int.MaxValue, m_Exchange.BytesReceived); }
        }

        /// <summary>Null while running and on success; the HTTP status line or network error otherwise.</summary>
        public string error
        {
            get
            {
                if (!isDone) return null;
                if (m_Exchange.Error == null) return null;
                string e = m_Exchange.Error;
                return e.StartsWith("HTTP/1.1 ", StringComparison.Ordinal) ? e.Substring("HTTP/1.1 ".Length) : e;
            }
        }

        byte[] Data { get { return isDone && m_Exchange.Data != null ? m_Exchange.Data : null; } }

        public byte[] bytes
        {
            get
            {
                CheckDone("bytes");
                return Data ?? new byte[0];
            }
        }

        public string text
        {
            get
            {
                CheckDone("text");
                var d = Data;
                return d == null ? "" : DownloadHandler.DecodeText(d);
            }
        }

        /// <summary>The body as an image; Unity's 8x8 error image when it isn't one; null when nothing came.</summary>
        public Texture2D texture
        {
            get
            {
                CheckDone("texture");
                if (m_Texture == null)
                {
                    var d = Data;
                    if (d == null || d.Length == 0) return null;
                    m_Texture = Texture2D.FromImageBytes(d, "");
                }
                return m_Texture;
            }
        }

        public AudioClip GetAudioClip()
        {
            return GetAudioClip(true, false, AudioClip.TypeFromName(m_Url));
        }

        /// <summary>The body as an audio clip (named after the file), or null when it isn't WAV/MP3/OGG audio.</summary>
        public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType)
        {
            CheckDone("GetAudioClip");
            return AudioClip.FromBytes(Data, Path.GetFileNameWithoutExtension(BundleFileName(m_Url)), audioType);
        }

        /// <summary>The downloaded bundle, opened on first read (null when the body is not a bundle).</summary>
        public AssetBundle assetBundle
        {
            get
            {
                CheckDone("assetBundle");
                if (m_AssetBundle == null)
                {
                    var d = Data;
                    if (d == null || d.Length == 0) return null;
                    m_AssetBundle = AssetBundle.Open(d, m_BundleName ?? BundleFileName(m_Url));
                }
                return m_AssetBundle;
            }
        }

        void CheckDone(string what)
        {
            if (m_Disposed) throw new ObjectDisposedException("WWW");
            if (!isDone) throw new UnityException("WWW is not ready downloading yet (" + what + ")");
        }

        public void Dispose()
        {
            if (m_Disposed) return;
            m_Disposed = true;
            if (!m_Exchange.IsDone) m_Exchange.Abort();
        }
    }
}
