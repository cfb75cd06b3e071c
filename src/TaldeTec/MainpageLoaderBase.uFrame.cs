/*
 * Registers the main page types in the container at load time. For MainPageRouteProcess and
 * Mainpage, Load registers a new ViewModelManager and then the controller. The two controller
 * properties are marked [Inject], and when nothing has been assigned they create their controller
 * through Container.CreateInstance on first read. Load therefore always has an instance to
 * register, and later reads return that same object.
 */
namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.Json;
    using uFrame.MVVM;
    
    
    public class MainpageLoaderBase : uFrame.Kernel.SystemLoader
    {
        
        private MainPageRouteProcessController _MainPageRouteProcessController;
        
        private MainpageController _MainpageController;
        
        public MainpageLoaderBase()
        {
        }
        
        [uFrame.IOC.Inject]
        public virtual MainPageRouteProcessController MainPageRouteProcessController
        {
            get
            {
                // Lazy creation: the first read with no assigned value builds the controller, and
                // later reads return that cached instance. A value set earlier, for example by
                // injection, is used instead.
                if ((this._MainPageRouteProcessController == null))
                {
                    this._MainPageRouteProcessController = ((MainPageRouteProcessController)(this.Container.CreateInstance(typeof(MainPageRouteProcessController))));
                }
                return this._MainPageRouteProcessController;
            }
            set
            {
                this._MainPageRouteProcessController = value;
            }
        }
        
        [uFrame.IOC.Inject]
        public virtual MainpageController MainpageController
        {
            get
            {
                if ((this._MainpageController == null))
                {
                    this._MainpageController = ((MainpageController)(this.Container.CreateInstance(typeof(MainpageController))));
                }
                return this._MainpageController;
            }
            set
            {
                this._MainpageController = value;
            }
        }
        
        public override void Load()
        {
            // Every Load call creates a new manager; the controller comes from the property below,
            // which creates it lazily if needed.
            this.Container.RegisterViewModelManager<MainPageRouteProcessViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<MainPageRouteProcessViewModel>());
            this.Container.RegisterController<MainPageRouteProcessController>(this.MainPageRouteProcessController);
            this.Container.RegisterViewModelManager<MainpageViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<MainpageViewModel>());
            this.Container.RegisterController<MainpageController>(this.MainpageController);
        }
    }
}
