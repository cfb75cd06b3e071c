// Stand-in for the load operations of AssetBundles.AssetBundleManager (Unity's "AssetBundle Manager" sample): IEnumerators that a coroutine yields on until the bundle and then the asset or scene are loaded.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace AssetBundles
{
    /// <summary>Yielded in a coroutine (StartCoroutine(op)) it keeps the coroutine waiting until IsDone.</summary>
    public abstract class AssetBundleLoadOperation : IEnumerator
    {
        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            AssetBundleManager.Pump();
            return !IsDone();
        }

        public void Reset()
        {
        }

        /// <summary>Advances the operation; false once it needs no more updates.</summary>
        public abstract bool Update();

        public abstract bool IsDone();
    }

    /// <summary>Loads a scene held by a bundle once the bundle is there.</summary>
    public class AssetBundleLoadLevelOperation : AssetBundleLoadOperation
    {
        protected string m_AssetBundleName;
        protected string m_LevelName;
        protected bool m_IsAdditive;
        protected string m_DownloadingError;
        protected AsyncOperation m_Request;

        public AssetBundleLoadLevelOperation(string assetbundleName, string levelName, bool isAdditive)
        {
            m_AssetBundleName = assetbundleName;
            m_LevelName = levelName;
            m_IsAdditive = isAdditive;
        }

        public override bool Update()
        {
            if (m_Request != null)
                return false;

            var bundle = AssetBundleManager.GetLoadedAssetBundle(m_AssetBundleName, out m_DownloadingError);
            if (bundle != null)
            {
                m_Request = SceneManager.LoadSceneAsync(m_LevelName, m_IsAdditive ? LoadSceneMode.Additive : LoadSceneMode.Single);
                return false;
            }
            if (m_DownloadingError != null)
            {
                Debug.LogError(m_DownloadingError);
                return false;
            }
            return true;
        }

        public override bool IsDone()
        {
            if (m_Request == null && m_DownloadingError != null)
                return true;
            return m_Request != null && m_Request.isDone;
        }
    }

    public abstract class AssetBundleLoadAssetOperation : AssetBundleLoadOperation
    {
        public abstract T GetAsset<T>() where T : UnityEngine.Object;

        /// <summary>Every asset of type T stored under the name (e.g. all the sprites of one image).</summary>
        public abstract T[] GetAssets<T>() where T : UnityEngine.Object;
    }

    /// <summary>Loads one named asset of a type from a bundle once the bundle and its dependencies are there.</summary>
    public class AssetBundleLoadAssetOperationFull : AssetBundleLoadAssetOperation
    {
        protected string m_AssetBundleName;
        protected string m_AssetName;
        protected string m_DownloadingError;
        protected Type m_Type;
        protected AssetBundleRequest m_Request;

        public AssetBundleLoadAssetOperationFull(string bundleName, string assetName, Type type)
        {
            m_AssetBundleName = bundleName;
            m_AssetName = assetName;
            m_Type = type;
        }

        public override T GetAsset<T>()
        {
            if (m_Request != null && m_Request.isDone)
                return m_Request.asset as T;
            return null;
        }

        public override T[] GetAssets<T>()
        {
            if (m_Request != null && m_Request.isDone && m_Request.allAssets != null)
                return m_Request.allAssets.OfType<T>().ToArray();
            return null;
        }

        public override bool Update()
        {
            if (m_Request != null)
            {
                if (!m_Request.isDone)
                    return true;
                if (m_Request.asset == null)
                    Debug.LogError(string.Format("There is no asset with name \"{0}\" of type {1} in {2}", m_AssetName, m_Type.Name, m_AssetBundleName));
                return false;
            }

            var bundle = AssetBundleManager.GetLoadedAssetBundle(m_AssetBundleName, out m_DownloadingError);
            if (bundle != null)
            {
                m_Request = bundle.m_AssetBundle.LoadAssetAsync(m_AssetName, m_Type);
                return true;
            }
            if (m_DownloadingError != null)
            {
                Debug.LogError(m_DownloadingError);
                return false;
            }
            return true;
        }

        public override bool IsDone()
        {
            if (m_Request == null && m_DownloadingError != null)
                return true;
            return m_Request != null && m_Request.isDone;
        }
    }

    /// <summary>Loads the platform's manifest bundle and publishes its AssetBundleManifest as AssetBundleManifestObject.</summary>
    public class AssetBundleLoadManifestOperation : AssetBundleLoadAssetOperationFull
    {
        public AssetBundleLoadManifestOperation(string bundleName, string assetName, Type type)
            : base(bundleName, assetName, type)
        {
        }

        private bool m_Published;

        public override bool Update()
        {
            base.Update();
            if (m_Request != null && m_Request.isDone)
            {
                AssetBundleManager.SetManifest(GetAsset<AssetBundleManifest>());
                m_Published = true;
                return false;
            }
            return !IsDone();
        }

        public override bool IsDone()
        {
            if (m_Request == null && m_DownloadingError != null)
                return true;
            return m_Published;
        }
    }
}
