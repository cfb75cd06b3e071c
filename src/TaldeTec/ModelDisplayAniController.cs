/*
 * A customization point for model animation view model setup; it adds nothing beyond the base
 * registration with the view model manager.
 */
using TaldeTec;
using uFrame.IOC;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;
namespace TaldeTec
{
    public class ModelDisplayAniController : ModelDisplayAniControllerBase
    {
        public override void InitializeModelDisplayAni(ModelDisplayAniViewModel viewModel)
        {
            base.InitializeModelDisplayAni(viewModel);
        }
    }
}
