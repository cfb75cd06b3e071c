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
    /// This is a base class containing specific definitions for all generated methods being used for ClickPlace controllers.
    /// The default (empty) virtual method commands have been set for clarity so that you can inherit from this class and override the
    /// specific methods that you need to.
    /// </summary>
    public class ClickPlaceControllerBase : uFrame.MVVM.Controller {
        
        /// <summary>
        /// Filled by the IOC container through the property below; null until injection has run.
        /// </summary>
        private uFrame.MVVM.ViewModels.IViewModelManager<ClickPlaceViewModel> _ClickPlaceViewModelManager;
        
        /// <summary>
        /// Gets the view model data manager responsible for managing the associated ClickPlaceViewModels's.
        /// </summary>
        /// <remarks>
        /// This Property getter is decorated with an inject attribute for the IOC.
        /// </remarks>
        [uFrame.IOC.Inject("ClickPlace")]
        public uFrame.MVVM.ViewModels.IViewModelManager<ClickPlaceViewModel> ClickPlaceViewModelManager {
            get {
                return _ClickPlaceViewModelManager;
            }
            set {
                _ClickPlaceViewModelManager = value;
            }
        }
        
        /// <summary>
        /// A collection of all the associated ClickPlaceViewModels.
        /// </summary>
        public System.Collections.Generic.IEnumerable<ClickPlaceViewModel> ClickPlaceViewModels {
            // Live view of the manager's collection, not a copy; it throws if the manager was
            // never injected.
            get {
                return ClickPlaceViewModelManager.ViewModels;
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        /// <summary>
        /// Initializes the specified view model, this method is called when a view first becomes associated to a ClickPlaceViewModels.
        /// This is a good entry point to initialize the view model to default values.
        /// </summary>
        /// <param name='viewModel'>The instance of ClickPlaceViewModels associated to the view being shown.</param>
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            // The base runs first, then the type-specific setup; a view model of any other type
            // makes the cast throw.
            base.Initialize(viewModel);
            this.InitializeClickPlace(((ClickPlaceViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Creats an ClickPlace ViewModel.
        /// </summary>
        public virtual ClickPlaceViewModel CreateClickPlace() {
            // A fresh GUID per call gives each created view model a unique identifier.
            return ((ClickPlaceViewModel)(this.Create(Guid.NewGuid().ToString())));
        }

        /// <summary>
        /// Used by the framework when it needs an instance before the identifier and state are
        /// applied.
        /// </summary>
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new ClickPlaceViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Extra Initialization method for a ClickPlaceViewModel.
        /// </summary>
        /// <param name='viewModel'>
        /// The view model that was created during the create method.
        /// </param>
        public virtual void InitializeClickPlace(ClickPlaceViewModel viewModel) {
            // Registration makes the view model visible through ClickPlaceViewModels; overrides
            // must call the base or it stays unlisted.
            this.ClickPlaceViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            // Removes it from the manager so disposed view models do not stay in
            // ClickPlaceViewModels.
            this.ClickPlaceViewModelManager.Remove(viewModel);
        }

        /// <summary>
        /// Empty command hook; ClickPlaceController overrides it.
        /// </summary>
        public virtual void showContent(ClickPlaceViewModel viewModel, int arg) {
        }
    }
}
