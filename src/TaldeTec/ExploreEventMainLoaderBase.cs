/*
 * Registers the ExploreEventMain view model manager and controller with the container when the
 * system loads. The controller comes from a property that either receives an injected or assigned
 * instance or builds one lazily through the container on first read, so Load works in both cases.
 */
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using TaldeTec;

namespace TaldeTec
{
    public class ExploreEventMainLoaderBase : uFrame.Kernel.SystemLoader
    {
        private ExploreEventMainController _ExploreEventMainController;

        [uFrame.IOC.Inject]
        public virtual ExploreEventMainController ExploreEventMainController
        {
            get
            {
                // Builds the controller only on the first read when nothing was injected or set;
                // every later read returns that same instance.
                if ((this._ExploreEventMainController == null))
                {
                    _ExploreEventMainController = Container.CreateInstance(typeof(ExploreEventMainController), null) as ExploreEventMainController;
                }
                return _ExploreEventMainController;
            }
            set
            {
                _ExploreEventMainController = value;
            }
        }

        /// <summary>
        /// Registers the view model manager and the controller in the container.
        /// </summary>
        public override void Load()
        {
            // The manager is registered before the controller getter runs, so it is already in the
            // container when the getter may build the controller.
            uFrame.MVVM.MVVMKernelExtensions.RegisterViewModelManager<ExploreEventMainViewModel>(Container, new uFrame.MVVM.ViewModels.ViewModelManager<ExploreEventMainViewModel>());
            uFrame.MVVM.MVVMKernelExtensions.RegisterController<ExploreEventMainController>(Container, this.ExploreEventMainController);
        }
    }
}
