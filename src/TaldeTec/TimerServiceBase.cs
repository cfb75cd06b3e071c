/*
 * Base for the timer service; Setup only calls the kernel base Setup.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class TimerServiceBase : SystemServiceMonoBehavior {
    
        public override void Setup()
        {
            base.Setup();
        }
    }
}
