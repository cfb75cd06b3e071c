namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Services;
    
    /// <summary>
    /// This class provides a base for the TreasureBoxLoader class, which could contains Generator only code.  You should not modify this class.  To add/override methods, modify the TreasureBoxLoader class instead.
    /// </summary>
    public class TreasureBoxLoaderBase : SystemLoader
    {
        
        private ExploreTreasureBoxController _ExploreTreasureBoxController;

        public TreasureBoxLoaderBase()
        {
        }

        /// <summary>
        /// The ExploreTreasureBoxController instance.
        /// </summary>
        [Inject]
        public virtual ExploreTreasureBoxController ExploreTreasureBoxController
        {
            get
            {
                // If nothing was injected, the controller is created through the container on
                // first read. Later reads return that same instance until the setter replaces it.
                if ((_ExploreTreasureBoxController == null))
                {
                    _ExploreTreasureBoxController = Container.CreateInstance(typeof(ExploreTreasureBoxController), null) as ExploreTreasureBoxController;
                }
                return _ExploreTreasureBoxController;
            }
            set
            {
                _ExploreTreasureBoxController = value;
            }
        }
        
        /// <summary>
        /// Loads the all dependencies from the TreasureBoxLoader
        /// </summary>
        public override void Load()
        {
            // The view model manager is registered before the controller, so the manager is
            // already in the container when the controller is registered.
            Container.RegisterViewModelManager<ExploreTreasureBoxViewModel>(new ViewModelManager<ExploreTreasureBoxViewModel>());
            Container.RegisterController(this.ExploreTreasureBoxController);
        }
    }
}
