/*
 * Base for the one-login service; Setup only calls the kernel base Setup.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class OneLoginServiceBase : SystemServiceMonoBehavior {
    
        public override void Setup()
        {
            base.Setup();
        }
    }
}
