/*
 * Base for the map service; Setup only calls the kernel base Setup.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class MapServiceBase : SystemServiceMonoBehavior {
    
        public override void Setup()
        {
            base.Setup();
        }
    }
}
