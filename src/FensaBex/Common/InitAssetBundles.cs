/*
 * Downloads and caches every asset bundle listed in a server-side AbInfos.json once a
 * CheckNetworkEvent reports the network is OK, then publishes InitAssetBundlesFinished. StartInit
 * first initializes AssetBundleManager, which starts loading the manifest whose hashes version the
 * cache, and then fetches the bundles one at a time. Update shares _currentDownload,
 * _downloadBytes and _abInfo with that coroutine and publishes overall progress each frame while a
 * download runs.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AssetBundles;
using Newtonsoft.Json;
using TaldeTec;
using UniRx;
using uFrame.Kernel;
using UnityEngine;

namespace FensaBex.Common
{
    public class InitAssetBundles : uFrameComponent
    {
        private AbInfo _abInfo;
        private WWW _currentDownload;
        private float _progressValue;

        /// <summary>
        /// Bytes counted per bundle URL: the bundle being downloaded holds its live byte count, and
        /// each finished bundle holds its full listed size.
        /// </summary>
        private readonly Dictionary<string, long> _downloadBytes = new Dictionary<string, long>();

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            OnEvent<CheckNetworkEvent>().Subscribe(p =>
            {
                if (p.IsOK)
                {
                    StartCoroutine(StartInit());
                }
            });
        }

        IEnumerator StartInit()
        {
            _progressValue = 0;
            // This must finish first, because the platform manifest it starts loading supplies the
            // hash that each bundle download needs.
            yield return StartCoroutine(Initialize());

            string rootPath = UrlHelper.GetAssetBundlesRootUrl() + "AssetBundles/" + Utility.GetPlatformName() + "/";
            string abInfosUrl = rootPath + "AbInfos.json";
            WWW wwwAbInfos = new WWW(abInfosUrl);
            yield return wwwAbInfos;
            if (wwwAbInfos.isDone && !string.IsNullOrEmpty(wwwAbInfos.text))
            {
                _abInfo = JsonConvert.DeserializeObject<AbInfo>(wwwAbInfos.text);
            }
            else
            {
                Debug.LogError("无法下载AbInfos.json");
            }

            // A failed or unparsable list ends initialization here, so neither progress 1 nor
            // InitAssetBundlesFinished is published.
            if (_abInfo == null)
            {
                yield break;
            }

            foreach (var abFileInfo in _abInfo.AbFileInfos)
            {
                // The bundle named after the platform and all .manifest files are skipped, so only
                // content bundles are downloaded.
                if (abFileInfo.FileName == Utility.GetPlatformName())
                {
                    continue;
                }

                if (abFileInfo.FileName.EndsWith(".manifest"))
                {
                    continue;
                }

                string url = rootPath + abFileInfo.FileName;
                // The manifest may still be loading, so the coroutine waits frame by frame until
                // it is available.
                while (AssetBundleManager.AssetBundleManifestObject == null)
                {
                    yield return null;
                }

                Hash128 hash = AssetBundleManager.AssetBundleManifestObject.GetAssetBundleHash(abFileInfo.FileName);

                // The hash lets Unity reuse a cached copy whose hash matches and download only
                // when it differs.
                WWW download = WWW.LoadFromCacheOrDownload(url, hash);
                _currentDownload = download;
                yield return download;
                // The listed size replaces the live byte count, so a finished bundle counts in
                // full. For example, TotalSize 1000, finished bundle A at 400 and current bundle B
                // at 150 bytes give a progress of 0.55.
                _downloadBytes[download.url] = abFileInfo.FileSize;
                Debug.Log($"Load {abFileInfo.FileName} is done, {download.isDone}. DownloadBytes: {download.bytesDownloaded}, URL:{download.url}");
                if (_currentDownload == download)
                {
                    _currentDownload = null;
                }
                download.Dispose();
            }

            _progressValue = 1;
            Publish(new InitAssetBundlesProgressChangeEvent() {Value = 1});
            Publish(new InitAssetBundlesFinished());
        }

        void Update()
        {
            if (_currentDownload == null)
            {
                return;
            }

            // Once StartInit sets progress to 1, no further per-frame progress is published.
            if (_progressValue < 1)
            {
                _downloadBytes[_currentDownload.url] = _currentDownload.bytesDownloaded;
                _progressValue = 1f * _downloadBytes.Values.Sum() / _abInfo.TotalSize;
                Publish(new InitAssetBundlesProgressChangeEvent() {Value = _progressValue});
            }

        }

        IEnumerator Initialize()
        {
            AssetBundleManager.SetSourceAssetBundleURL(UrlHelper.GetAssetBundlesRootUrl() + "AssetBundles/");

            var request = AssetBundleManager.Initialize();
            if (request != null)
                yield return StartCoroutine(request);
        }
    }
}
