using System;
using System.Collections;
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UnityEngine;
using uFrame.MVVM.ViewModels;

namespace TaldeTec {
    
    
    /// <summary>
    /// View Model controller base for ExploreItem
    /// </summary>
    public class ExploreItemControllerBase : uFrame.MVVM.Controller {
        
        /// <summary>
        /// Injected under the "ExploreItem" key, and required by every method below.
        /// </summary>
        private uFrame.MVVM.ViewModels.IViewModelManager<ExploreItemViewModel> _ExploreItemViewModelManager;
        
        /// <summary>
        /// Specifies the view-models manager to use -- overriding properties and injection will take precedence over this field.
        /// </summary>
        [Inject(@"ExploreItem")]
        public uFrame.MVVM.ViewModels.IViewModelManager<ExploreItemViewModel> ExploreItemViewModelManager {
            get {
                return this._ExploreItemViewModelManager;
            }
            set {
                this._ExploreItemViewModelManager = value;
            }
        }
        
        /// <summary>
        /// 
        ///             Gets all of the ExploreItemViewModels in the scope of the ExploreItemViewModelManager.
        ///             
        /// </summary>
        public System.Collections.Generic.IEnumerable<ExploreItemViewModel> ExploreItemViewModels {
            get {
                return this.ExploreItemViewModelManager.ViewModels;
            }
        }
        
        /// <summary>
        /// Kept as an override point. It does nothing beyond the base setup.
        /// </summary>
        public override void Setup() {
            base.Setup();
        }
        
        /// <summary>
        /// Called right after the View-Model is constructed. Note that nothing is really known about the state of the view-model, e.g. if its being pulled out of storage, this is the first method that will be called when retrieved. Implementors should initialize the view model with the appropriate state and set up binders to the datacontext here.
        /// </summary>
        /// <param name="viewModel">
        /// Base type of <see cref="ExploreItemViewModel"/>
        ///             </param>
        public override void Initialize(ViewModel viewModel) {
            // Casts and hands off to InitializeExploreItem, which registers the model.
            base.Initialize(viewModel);
            this.InitializeExploreItem(((ExploreItemViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Creates a new exploreItem
        /// </summary>
        /// <returns>
        /// The created view model.
        ///             </returns>
        public virtual ExploreItemViewModel CreateExploreItem() {
            // A new GUID identifier gives a distinct model on each call.
            return ((ExploreItemViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        /// <summary>
        /// Creates an empty view model
        /// </summary>
        /// <returns>
        /// The created view model.
        ///             </returns>
        public override ViewModel CreateEmpty() {
            // The model uses this controller's EventAggregator.
            return new ExploreItemViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Initializes a exploreItem View Model
        /// </summary>
        /// <param name="viewModel">
        /// The item to be initialized.
        /// </param>
        public virtual void InitializeExploreItem(ExploreItemViewModel viewModel) {
            // Adds the model to the manager so that ExploreItemViewModels lists it. Overrides must
            // call the base method.
            this.ExploreItemViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// Called when the viewmodel is disposed.
        /// </summary>
        /// <param name="viewModel">
        /// Base type of <see cref="ExploreItemViewModel"/>
        ///             </param>
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            // Removes the model from the manager on dispose.
            this.ExploreItemViewModelManager.Remove(viewModel);
        }
    }
}
