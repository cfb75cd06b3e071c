/*
 * Base for the image cache service; Setup only defers to the kernel base.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class ImageCacheServiceBase : SystemServiceMonoBehavior {
    
        public override void Setup()
        {
            base.Setup();
        }
    }
}
