using uFrame.Kernel;
using uFrame.IOC;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using TaldeTec;

namespace TaldeTec
{
    /// <summary>
    /// Loader for the exploration point screen.
    /// </summary>
    public class ExploreEventMainLoader : ExploreEventMainLoaderBase
    {
        public override void Load()
        {
            // Calling base keeps the view model manager and the controller registered.
            base.Load();
        }

    }
}
