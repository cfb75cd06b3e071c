using System;
using System.IO;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace FensaBex.Common
{
    /// <summary>
    /// The server addresses, read from the settings file the app ships,
    /// StreamingAssets/UrlSettings.json, or from the file the environment variable
    /// TALDETEC_URL_SETTINGS names:
    ///   { "ServerUrl": "http://127.0.0.1:5080/api",
    ///     "ResourceServerUrl": "http://127.0.0.1:5080/res/",
    ///     "AssetBundlesRootUrl": "http://127.0.0.1:5080/res/" }
    /// The callers fix the slashes: REST paths ("/services/app/...", "/TokenAuth/...") are appended
    /// to ServerUrl, so it has no trailing slash, and HubService drops its last four characters
    /// ("/api") and adds "/signalr". Resource paths ("Img/", "Text/", "Audios/", "Videos/",
    /// "AssetBundles/") are appended to the other two, so they end with a slash; a missing slash is
    /// added here, an extra one on ServerUrl removed.
    /// A missing file or key falls back to this machine on port 5080.
    /// </summary>
    public static class UrlHelper
    {
        public const string SettingsFileName = "UrlSettings.json";
        public const string SettingsEnvironmentVariable = "TALDETEC_URL_SETTINGS";

        private const string DefaultServerUrl = "http://127.0.0.1:5080/api";
        private const string DefaultResourceServerUrl = "http://127.0.0.1:5080/res/";

        private static readonly object Lock = new object();
        private static string _loadedKey;
        private static JObject _settings;

        /// <summary>
        /// Base of the REST API, without a trailing slash.
        /// </summary>
        public static string GetSeverUrl()
        {
            return Read("ServerUrl", DefaultServerUrl).TrimEnd('/');
        }

        /// <summary>
        /// Base of images, texts, audio and videos, with a trailing slash.
        /// </summary>
        public static string GetResourceSeverUrl()
        {
            return WithSlash(Read("ResourceServerUrl", DefaultResourceServerUrl));
        }

        /// <summary>
        /// Folder holding "AssetBundles/", with a trailing slash; the resource URL when not set.
        /// </summary>
        public static string GetAssetBundlesRootUrl()
        {
            return WithSlash(Read("AssetBundlesRootUrl", GetResourceSeverUrl()));
        }

        /// <summary>
        /// Base of the carrier's one-tap login service ("OneLoginUrl"), without a trailing slash;
        /// under the REST API when not set.
        /// </summary>
        public static string GetOneLoginUrl()
        {
            return Read("OneLoginUrl", GetSeverUrl() + "/accessControl").TrimEnd('/');
        }

        private static string WithSlash(string url)
        {
            return url.EndsWith("/") ? url : url + "/";
        }

        private static string SettingsPath()
        {
            var path = Environment.GetEnvironmentVariable(SettingsEnvironmentVariable);
            if (!string.IsNullOrEmpty(path))
                return path;
            return Path.Combine(Application.streamingAssetsPath, SettingsFileName);
        }

        private static string Read(string key, string fallback)
        {
            JObject settings = Load();
            var value = settings == null ? null : settings.Value<string>(key);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }

        /// <summary>
        /// Reads the file again whenever its path or its time of writing changes, so a test that
        /// starts the server on another port only has to point the variable at a new file.
        /// </summary>
        private static JObject Load()
        {
            string path = SettingsPath();
            lock (Lock)
            {
                if (!File.Exists(path))
                {
                    if (_loadedKey != path)
                    {
                        Debug.LogWarning("UrlHelper: no settings file at " + path + ", using " + DefaultServerUrl);
                        _loadedKey = path;
                        _settings = null;
                    }
                    return null;
                }
                string key = path + "|" + File.GetLastWriteTimeUtc(path).Ticks;
                if (_loadedKey != key)
                {
                    _settings = JObject.Parse(File.ReadAllText(path));
                    _loadedKey = key;
                }
                return _settings;
            }
        }
    }
}
