using uFrame.Kernel;

namespace TaldeTec
{
    /// <summary>
    /// Base for the share service; only forwards Setup.
    /// </summary>
    public class ShareServiceBase : SystemServiceMonoBehavior
    {
        public override void Setup()
        {
            base.Setup();
        }
    }
}
