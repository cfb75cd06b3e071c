/*
 * Tracks ThemeAtlasItem view models, which have no commands. Initialization only adds each one to
 * an injected manager and disposal removes it. CreateThemeAtlasItem builds a model under a new
 * GUID identifier, and CreateEmpty constructs one bound to the event aggregator.
 */
namespace TaldeTec {
    
    
    public class ThemeAtlasItemControllerBase : uFrame.MVVM.Controller {
        
        private uFrame.MVVM.ViewModels.IViewModelManager<ThemeAtlasItemViewModel> _ThemeAtlasItemViewModelManager;
        
        public ThemeAtlasItemControllerBase() {
        }
        
        /// <summary>
        /// Injected under the name ThemeAtlasItem; the listing, add and remove paths need it set.
        /// </summary>
        [uFrame.IOC.Inject("ThemeAtlasItem")]
        public uFrame.MVVM.ViewModels.IViewModelManager<ThemeAtlasItemViewModel> ThemeAtlasItemViewModelManager {
            get {
                return this._ThemeAtlasItemViewModelManager;
            }
            set {
                this._ThemeAtlasItemViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<ThemeAtlasItemViewModel> ThemeAtlasItemViewModels {
            get {
                return this.ThemeAtlasItemViewModelManager.ViewModels;
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            // The explicit cast throws if the view model is of another type.
            this.InitializeThemeAtlasItem(((ThemeAtlasItemViewModel)(viewModel)));
        }
        
        public virtual ThemeAtlasItemViewModel CreateThemeAtlasItem() {
            return ((ThemeAtlasItemViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new ThemeAtlasItemViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeThemeAtlasItem(ThemeAtlasItemViewModel viewModel) {
            this.ThemeAtlasItemViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// Base disposal runs first, then the model leaves the manager, so ThemeAtlasItemViewModels
        /// no longer lists it.
        /// </summary>
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.ThemeAtlasItemViewModelManager.Remove(viewModel);
        }
    }
}
