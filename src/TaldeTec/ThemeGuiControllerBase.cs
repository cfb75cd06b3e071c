/*
 * Base controller for ThemeGui view models. It creates them, binds each Refresh command to
 * RefreshHandler on initialization and keeps them in an injected manager until disposal.
 * Initialize casts the generic model and calls InitializeThemeGui. RefreshHandler passes the
 * command's Sender to the overridable Refresh, which ThemeGuiController implements.
 */
namespace TaldeTec {
    
    public class ThemeGuiControllerBase : uFrame.MVVM.Controller {
        private uFrame.MVVM.ViewModels.IViewModelManager<ThemeGuiViewModel> _ThemeGuiViewModelManager;
        
        public ThemeGuiControllerBase() {
        }
        
        /// <summary>
        /// Injected under the name ThemeGui; listing, adding and removing view models all use it.
        /// </summary>
        [uFrame.IOC.Inject("ThemeGui")]
        public uFrame.MVVM.ViewModels.IViewModelManager<ThemeGuiViewModel> ThemeGuiViewModelManager {
            get {
                return this._ThemeGuiViewModelManager;
            }
            set {
                this._ThemeGuiViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<ThemeGuiViewModel> ThemeGuiViewModels {
            get {
                return this.ThemeGuiViewModelManager.ViewModels;
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeThemeGui(((ThemeGuiViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Each call uses a fresh GUID string as the identifier handed to Create.
        /// </summary>
        public virtual ThemeGuiViewModel CreateThemeGui() {
            return ((ThemeGuiViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new ThemeGuiViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeThemeGui(ThemeGuiViewModel viewModel) {
            viewModel.Refresh.Action = new System.Action<RefreshCommand>(this.RefreshHandler);
            this.ThemeGuiViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.ThemeGuiViewModelManager.Remove(viewModel);
        }
        
        public virtual void Refresh(ThemeGuiViewModel viewModel) {
        }
        
        /// <summary>
        /// Sender is cast with as, so Refresh receives null when the Sender is not a
        /// ThemeGuiViewModel. ThemeGui view components set the Sender to their own model.
        /// </summary>
        public virtual void RefreshHandler(RefreshCommand command) {
            this.Refresh(command.Sender as ThemeGuiViewModel);
        }
    }
}
