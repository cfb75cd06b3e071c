using TaldeTec;
using System;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    /// <summary>
    /// Base controller for figure items. It has no commands and only tracks live view models.
    /// </summary>
    public class FigureItemControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<FigureItemViewModel> _FigureItemViewModelManager;

        /// <summary>
        /// Resolved by the key "FigureItem", which must match its manager's registration.
        /// </summary>
        [uFrame.IOC.Inject("FigureItem")]
        public uFrame.MVVM.ViewModels.IViewModelManager<FigureItemViewModel> FigureItemViewModelManager
        {
            get
            {
                return _FigureItemViewModelManager;
            }
            set
            {
                _FigureItemViewModelManager = value;
            }
        }

        /// <summary>
        /// Returns all instantiated view models matching this controller type
        /// </summary>
        public System.Collections.Generic.IEnumerable<FigureItemViewModel> FigureItemViewModels
        {
            get
            {
                return FigureItemViewModelManager.ViewModels;
            }
        }

        public override void Setup()
        {
            base.Setup();

        }
        /// <summary>
        /// Initializes the view model, sets up handlers in the view model back to the controller
        /// </summary>
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);

            // A view model of any other type throws InvalidCastException here.
            this.InitializeFigureItem(((FigureItemViewModel)(viewModel)));
        }

        /// <summary>
        /// Creates a new view model of type FigureItem
        /// </summary>
        /// <returns>The view model type</returns>
        public virtual FigureItemViewModel CreateFigureItem()
        {
            // Each new view model gets a fresh GUID string as its identifier.
            return ((FigureItemViewModel)(Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new FigureItemViewModel(EventAggregator);
        }


        /// <summary>
        /// Registers the view model with its manager.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public virtual void InitializeFigureItem(FigureItemViewModel viewModel)
        {
            // Items only join the manager because there is no command to wire.
            FigureItemViewModelManager.Add(viewModel);
        }

        /// <summary>
        /// This method will be called when the viewmodel gets disposed.
        /// </summary>
        /// <param name="viewModel"></param>
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);

            // Removal keeps the enumeration limited to live view models.
            FigureItemViewModelManager.Remove(viewModel);
        }
    }
}
