/*
 * Base for the REST service; its Setup only defers to the kernel base.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class RestServiceBase : SystemServiceMonoBehavior {
    
        public override void Setup()
        {
            base.Setup();
        }
    }
}
