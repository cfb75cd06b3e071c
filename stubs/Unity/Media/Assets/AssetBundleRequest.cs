// Stand-in for UnityEngine.AssetBundleRequest / AssetBundleCreateRequest (Unity engine): asynchronous loads that finish on the next frame.
namespace UnityEngine
{
    public class AssetBundleRequest : AsyncOperation
    {
        readonly Object m_Asset;
        readonly Object[] m_AllAssets;

        internal AssetBundleRequest(Object asset, Object[] allAssets)
        {
            m_Asset = asset;
            m_AllAssets = allAssets;
            // The asset is already loaded before this point, and only isDone waits for the next
            // frame.
            StandIn.Player.Post(SetDone);
        }

        public Object asset { get { return m_Asset; } }

        public Object[] allAssets { get { return m_AllAssets; } }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        readonly AssetBundle m_Bundle;

        internal AssetBundleCreateRequest(AssetBundle bundle)
        {
            m_Bundle = bundle;
            StandIn.Player.Post(SetDone);
        }

        public AssetBundle assetBundle { get { return m_Bundle; } }
    }
}
