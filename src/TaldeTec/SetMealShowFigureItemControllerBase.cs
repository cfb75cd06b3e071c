/*
 * Base controller for set-meal show figure items. It has no commands: initialization only casts
 * the view model and adds it to the injected manager, and disposal removes it. CreateEmpty builds
 * the view model with this controller's EventAggregator.
 */
namespace TaldeTec
{
    
    public class SetMealShowFigureItemControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<SetMealShowFigureItemViewModel> _SetMealShowFigureItemViewModelManager;

        public SetMealShowFigureItemControllerBase()
        {
        }

        /// <summary>
        /// The manager is looked up under the name "SetMealShowFigureItem" and must be injected
        /// before any item is initialized.
        /// </summary>
        [uFrame.IOC.InjectAttribute("SetMealShowFigureItem")]
        public uFrame.MVVM.ViewModels.IViewModelManager<SetMealShowFigureItemViewModel> SetMealShowFigureItemViewModelManager
        {
            get
            {
                return this._SetMealShowFigureItemViewModelManager;
            }
            set
            {
                this._SetMealShowFigureItemViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<SetMealShowFigureItemViewModel> SetMealShowFigureItemViewModels
        {
            get
            {
                return this.SetMealShowFigureItemViewModelManager.ViewModels;
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeSetMealShowFigureItem(((SetMealShowFigureItemViewModel)(viewModel)));
        }

        public virtual SetMealShowFigureItemViewModel CreateSetMealShowFigureItem()
        {
            // Each call passes a fresh GUID string as the identifier.
            return ((SetMealShowFigureItemViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new SetMealShowFigureItemViewModel(this.EventAggregator);
        }

        public virtual void InitializeSetMealShowFigureItem(SetMealShowFigureItemViewModel viewModel)
        {
            // Registration is the only initialization step, since this view model has no command
            // actions to bind.
            SetMealShowFigureItemViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // The base disposal runs first, then the view model leaves the manager, so it no
            // longer appears in SetMealShowFigureItemViewModels.
            SetMealShowFigureItemViewModelManager.Remove(viewModel);
        }
    }
}
