namespace TaldeTec {
    using System;
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using uFrame.IOC;
    using uFrame.Kernel;
    using System.Collections.Generic;
    using UnityEngine.EventSystems;
    using uFrame.Kernel.Serialization;
    using ViewModelBase = uFrame.MVVM.ViewModels.ViewModel;
    
    
    /// <summary>
    /// This is a base class containing specific definitions for all generated methods being used for PlaceCommentsItem controllers.
    /// The default (empty) virtual method commands have been set for clarity so that you can inherit from this class and override the
    /// specific methods that you need to.
    /// </summary>
    public class PlaceCommentsItemControllerBase : uFrame.MVVM.Controller {
        
        /// <summary>
        /// Set by the IOC container via the property below; null until injection.
        /// </summary>
        private uFrame.MVVM.ViewModels.IViewModelManager<PlaceCommentsItemViewModel> _PlaceCommentsItemViewModelManager;
        
        /// <summary>
        /// Gets the view model data manager responsible for managing the associated PlaceCommentsItemViewModels's.
        /// </summary>
        /// <remarks>
        /// This Property getter is decorated with an inject attribute for the IOC.
        /// </remarks>
        [uFrame.IOC.Inject("PlaceCommentsItem")]
        public uFrame.MVVM.ViewModels.IViewModelManager<PlaceCommentsItemViewModel> PlaceCommentsItemViewModelManager {
            get {
                return _PlaceCommentsItemViewModelManager;
            }
            set {
                _PlaceCommentsItemViewModelManager = value;
            }
        }
        
        /// <summary>
        /// A collection of all the associated PlaceCommentsItemViewModels.
        /// </summary>
        public System.Collections.Generic.IEnumerable<PlaceCommentsItemViewModel> PlaceCommentsItemViewModels {
            // Enumerates the manager's live collection; it fails if the manager was never
            // injected.
            get {
                return PlaceCommentsItemViewModelManager.ViewModels;
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        /// <summary>
        /// Initializes the specified view model, this method is called when a view first becomes associated to a PlaceCommentsItemViewModels.
        /// This is a good entry point to initialize the view model to default values.
        /// </summary>
        /// <param name='viewModel'>The instance of PlaceCommentsItemViewModels associated to the view being shown.</param>
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            // A view model of the wrong type makes this cast throw.
            base.Initialize(viewModel);
            this.InitializePlaceCommentsItem(((PlaceCommentsItemViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Creats an PlaceCommentsItem ViewModel.
        /// </summary>
        public virtual PlaceCommentsItemViewModel CreatePlaceCommentsItem() {
            // Each call creates a new GUID identifier, so created view models never share an id.
            return ((PlaceCommentsItemViewModel)(this.Create(Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            // Empty instance shares the controller's event aggregator.
            return new PlaceCommentsItemViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Extra Initialization method for a PlaceCommentsItemViewModel.
        /// </summary>
        /// <param name='viewModel'>
        /// The view model that was created during the create method.
        /// </param>
        public virtual void InitializePlaceCommentsItem(PlaceCommentsItemViewModel viewModel) {
            // Overrides must call the base so the item is tracked in PlaceCommentsItemViewModels.
            this.PlaceCommentsItemViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            // Keeps the manager from holding disposed items.
            this.PlaceCommentsItemViewModelManager.Remove(viewModel);
        }
    }
}
