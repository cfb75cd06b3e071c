namespace TaldeTec
{
    using FensaBex.Common;
    using FensaBex.Common.IOC;
    using FensaBex.TaldeTec.Config;
    using uFrame.IOC;
    using uFrame.Kernel;

    /// <summary>
    /// Base for the asset cache service; only runs base Setup.
    /// </summary>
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
