// Stand-in for uFrame.MVVM.MVVMKernelExtensions (uFrame MVVM): how loaders register view-model managers and controllers with the container.
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

namespace uFrame.MVVM
{
    public static class MVVMKernelExtensions
    {
        /// <summary>Registers the manager under IViewModelManager&lt;T&gt;, unnamed and named after the view model ("XViewModel" as "X").</summary>
        public static void RegisterViewModelManager<TViewModel>(this IUFrameContainer container, IViewModelManager manager) where TViewModel : ViewModel
        {
            container.RegisterViewModelManager<TViewModel>(manager);
        }

        /// <summary>Registers the controller under its type and as a service of the kernel (so it is injected, set up and loaded).</summary>
        public static void RegisterController<TController>(this IUFrameContainer container, TController controller) where TController : Controller
        {
            container.RegisterController(controller);
        }

        /// <summary>A new view model of that type, created and initialized by the controller of its type (so its commands are handled).</summary>
        public static TViewModel CreateViewModel<TViewModel>() where TViewModel : ViewModel
        {
            var controller = ViewService.ControllerFor(typeof(TViewModel));
            if (controller != null)
            {
                return (TViewModel)controller.Create();
            }

            return (TViewModel)uFrameKernel.Container.CreateInstance(typeof(TViewModel));
        }

        internal static string ShortName(string viewModelTypeName)
        {
            return viewModelTypeName.EndsWith("ViewModel") ? viewModelTypeName.Substring(0, viewModelTypeName.Length - "ViewModel".Length) : viewModelTypeName;
        }
    }
}
