/*
 * Base controller for ThemeAtlasGui view models. It creates them, binds each one's Refresh command
 * to RefreshHandler and keeps them in an injected manager until disposal. Initialize casts the
 * generic view model and passes it to InitializeThemeAtlasGui, which subclasses extend.
 * RefreshHandler forwards the command's Sender to the overridable Refresh.
 */
namespace TaldeTec {
    
    
    public class ThemeAtlasGuiControllerBase : uFrame.MVVM.Controller {
        
        private uFrame.MVVM.ViewModels.IViewModelManager<ThemeAtlasGuiViewModel> _ThemeAtlasGuiViewModelManager;
        
        public ThemeAtlasGuiControllerBase() {
        }
        
        /// <summary>
        /// Injected under the name ThemeAtlasGui; listing, adding and removing view models all use
        /// it.
        /// </summary>
        [uFrame.IOC.Inject("ThemeAtlasGui")]
        public uFrame.MVVM.ViewModels.IViewModelManager<ThemeAtlasGuiViewModel> ThemeAtlasGuiViewModelManager {
            get {
                return this._ThemeAtlasGuiViewModelManager;
            }
            set {
                this._ThemeAtlasGuiViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<ThemeAtlasGuiViewModel> ThemeAtlasGuiViewModels {
            get {
                return this.ThemeAtlasGuiViewModelManager.ViewModels;
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeThemeAtlasGui(((ThemeAtlasGuiViewModel)(viewModel)));
        }
        
        /// <summary>
        /// A new GUID string on each call gives each created view model its own identifier.
        /// </summary>
        public virtual ThemeAtlasGuiViewModel CreateThemeAtlasGui() {
            return ((ThemeAtlasGuiViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new ThemeAtlasGuiViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeThemeAtlasGui(ThemeAtlasGuiViewModel viewModel) {
            // An override that skips the base call leaves Refresh unbound and the model untracked.
            viewModel.Refresh.Action = new System.Action<RefreshCommand>(this.RefreshHandler);
            this.ThemeAtlasGuiViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.ThemeAtlasGuiViewModelManager.Remove(viewModel);
        }
        
        public virtual void Refresh(ThemeAtlasGuiViewModel viewModel) {
        }
        
        /// <summary>
        /// Sender is cast with as, so anything other than a ThemeAtlasGuiViewModel arrives as null.
        /// </summary>
        public virtual void RefreshHandler(RefreshCommand command) {
            this.Refresh(command.Sender as ThemeAtlasGuiViewModel);
        }
    }
}
