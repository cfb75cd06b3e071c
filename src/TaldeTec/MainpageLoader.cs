/*
 * Extends MainpageLoaderBase so that loading also registers the route element, route info and
 * route item types. For each type it registers a new view model manager and then a controller
 * built by the container.
 */
namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.Json;
    using uFrame.MVVM;
    
    
    public class MainpageLoader : MainpageLoaderBase
    {
        
        public MainpageLoader()
        {
        }
        
        public override void Load()
        {
            // base.Load runs first, so the MainPageRouteProcess and Mainpage managers and
            // controllers are registered before the route types.
            base.Load();
            // Each view model manager is registered before its controller, the same order the base
            // loader uses.
            Container.RegisterViewModelManager<RouteElementViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<RouteElementViewModel>());
            Container.RegisterController<RouteElementController>(Container.CreateInstance(typeof(RouteElementController)) as RouteElementController);
            Container.RegisterViewModelManager<RouteInfoViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<RouteInfoViewModel>());
            Container.RegisterController<RouteInfoController>(Container.CreateInstance(typeof(RouteInfoController)) as RouteInfoController);
            Container.RegisterViewModelManager<RouteItemViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<RouteItemViewModel>());
            Container.RegisterController<RouteItemController>(Container.CreateInstance(typeof(RouteItemController)) as RouteItemController);
        }
    }
}
