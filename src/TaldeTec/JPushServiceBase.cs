/*
 * Base for the push service; its Setup only calls the kernel base Setup.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class JPushServiceBase : SystemServiceMonoBehavior {
    
        public override void Setup()
        {
            base.Setup();
        }
    }
}
