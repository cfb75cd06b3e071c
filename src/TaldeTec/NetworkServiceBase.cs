/*
 * Base for the network service; Setup only defers to the kernel base.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class NetworkServiceBase : SystemServiceMonoBehavior {
    
        public override void Setup()
        {
            base.Setup();
        }
    }
}
