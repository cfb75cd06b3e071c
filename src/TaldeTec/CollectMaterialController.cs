/*
 * Controller for collection material view models; it relies only on the registration its base
 * class performs.
 */
using uFrame.MVVM;
using uFrame.Kernel;
using TaldeTec;

using uFrame.IOC;

namespace TaldeTec
{
    public class CollectMaterialController : CollectMaterialControllerBase
    {
        public override void InitializeCollectMaterial(CollectMaterialViewModel viewModel)
        {
            base.InitializeCollectMaterial(viewModel);
        }
    }
}
