/*
 * Manages PlaceThemeItem view models. It creates them, binds each one's ClickPlace command to this
 * controller on initialization and keeps them in an injected manager until disposal. Initialize
 * casts the generic view model and hands it to InitializePlaceThemeItem. A click reaches
 * ClickPlace through ClickPlaceHandler.
 */
namespace TaldeTec {
    
    
    public class PlaceThemeItemControllerBase : uFrame.MVVM.Controller {
        
        private uFrame.MVVM.ViewModels.IViewModelManager<PlaceThemeItemViewModel> _PlaceThemeItemViewModelManager;
        
        public PlaceThemeItemControllerBase() {
        }
        
        /// <summary>
        /// Filled by the container under the name PlaceThemeItem; the listing, add and remove paths
        /// all need it set first.
        /// </summary>
        [uFrame.IOC.Inject("PlaceThemeItem")]
        public uFrame.MVVM.ViewModels.IViewModelManager<PlaceThemeItemViewModel> PlaceThemeItemViewModelManager {
            get {
                return this._PlaceThemeItemViewModelManager;
            }
            set {
                this._PlaceThemeItemViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<PlaceThemeItemViewModel> PlaceThemeItemViewModels {
            get {
                return this.PlaceThemeItemViewModelManager.ViewModels;
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializePlaceThemeItem(((PlaceThemeItemViewModel)(viewModel)));
        }
        
        /// <summary>
        /// A fresh GUID string is the identifier passed to Create, so each call asks for a distinct
        /// id.
        /// </summary>
        public virtual PlaceThemeItemViewModel CreatePlaceThemeItem() {
            return ((PlaceThemeItemViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new PlaceThemeItemViewModel(this.EventAggregator);
        }
        
        public virtual void InitializePlaceThemeItem(PlaceThemeItemViewModel viewModel) {
            viewModel.ClickPlace.Action = new System.Action<ClickPlaceCommand>(this.ClickPlaceHandler);
            this.PlaceThemeItemViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.PlaceThemeItemViewModelManager.Remove(viewModel);
        }
        
        public virtual void ClickPlace(PlaceThemeItemViewModel viewModel) {
        }
        
        /// <summary>
        /// Sender is cast with as, so a command whose Sender is not a PlaceThemeItemViewModel
        /// reaches ClickPlace as null.
        /// </summary>
        public virtual void ClickPlaceHandler(ClickPlaceCommand command) {
            this.ClickPlace(command.Sender as PlaceThemeItemViewModel);
        }
    }
}
