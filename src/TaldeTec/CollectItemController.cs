/*
 * Controller for collection item view models that adds nothing beyond the registration its base
 * class performs.
 */
using uFrame.MVVM;
using uFrame.Kernel;
using TaldeTec;

using uFrame.IOC;

namespace TaldeTec
{
    public class CollectItemController : CollectItemControllerBase
    {
        public override void InitializeCollectItem(CollectItemViewModel viewModel)
        {
            base.InitializeCollectItem(viewModel);
        }
    }
}
