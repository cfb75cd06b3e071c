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
    /// View Model controller base for RouteItem
    /// </summary>
    public class RouteItemControllerBase : uFrame.MVVM.Controller {
        
        /// <summary>
        /// Injected under the "RouteItem" key, and required by every method below.
        /// </summary>
        private uFrame.MVVM.ViewModels.IViewModelManager<RouteItemViewModel> _RouteItemViewModelManager;
        
        /// <summary>
        /// Specifies the view-models manager to use -- overriding properties and injection will take precedence over this field.
        /// </summary>
        [Inject(@"RouteItem")]
        public uFrame.MVVM.ViewModels.IViewModelManager<RouteItemViewModel> RouteItemViewModelManager {
            get {
                return this._RouteItemViewModelManager;
            }
            set {
                this._RouteItemViewModelManager = value;
            }
        }
        
        /// <summary>
        /// 
        ///             Gets all of the RouteItemViewModels in the scope of the RouteItemViewModelManager.
        ///             
        /// </summary>
        public System.Collections.Generic.IEnumerable<RouteItemViewModel> RouteItemViewModels {
            get {
                return this.RouteItemViewModelManager.ViewModels;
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
        /// Base type of <see cref="RouteItemViewModel"/>
        ///             </param>
        public override void Initialize(ViewModel viewModel) {
            // Casts and delegates to InitializeRouteItem.
            base.Initialize(viewModel);
            this.InitializeRouteItem(((RouteItemViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Creates a new routeItem
        /// </summary>
        /// <returns>
        /// The created view model.
        ///             </returns>
        public virtual RouteItemViewModel CreateRouteItem() {
            // A new GUID identifier gives a distinct model on each call.
            return ((RouteItemViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        /// <summary>
        /// Creates an empty view model
        /// </summary>
        /// <returns>
        /// The created view model.
        ///             </returns>
        public override ViewModel CreateEmpty() {
            // The model shares this controller's EventAggregator.
            return new RouteItemViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Initializes a routeItem View Model
        /// </summary>
        /// <param name="viewModel">
        /// The item to be initialized.
        /// </param>
        public virtual void InitializeRouteItem(RouteItemViewModel viewModel) {
            // Registers the model so that RouteItemViewModels lists it. Overrides must call the
            // base method.
            this.RouteItemViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// Called when the viewmodel is disposed.
        /// </summary>
        /// <param name="viewModel">
        /// Base type of <see cref="RouteItemViewModel"/>
        ///             </param>
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            // Removes the model from the manager on dispose.
            this.RouteItemViewModelManager.Remove(viewModel);
        }
    }
}
