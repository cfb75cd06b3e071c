/*
 * A kernel system service with no logic of its own; Setup only calls the inherited Setup.
 */
namespace TaldeTec
{
    using FensaBex.Common;
    using uFrame.IOC;
    using uFrame.Kernel;

    public class AssetCacheServiceBase : SystemServiceMonoBehavior
    {
        public AssetCacheServiceBase()
        {
        }

        public override void Setup()
        {
            base.Setup();
        }
    }
}
