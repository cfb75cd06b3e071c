/*
 * Base for the debug service; Setup only calls the kernel base Setup.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class DebugServiceBase : SystemServiceMonoBehavior
    {
        public override void Setup()
        {
            base.Setup();
        }
    }
}
