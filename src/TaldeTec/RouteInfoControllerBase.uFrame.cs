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
    /// View Model controller base for RouteInfo
    /// </summary>
    public class RouteInfoControllerBase : uFrame.MVVM.Controller {
        
        /// <summary>
        /// Injected under the "RouteInfo" key, and required by every method below.
        /// </summary>
        private uFrame.MVVM.ViewModels.IViewModelManager<RouteInfoViewModel> _RouteInfoViewModelManager;
        
        /// <summary>
        /// Specifies the view-models manager to use -- overriding properties and injection will take precedence over this field.
        /// </summary>
        [Inject(@"RouteInfo")]
        public uFrame.MVVM.ViewModels.IViewModelManager<RouteInfoViewModel> RouteInfoViewModelManager {
            get {
                return this._RouteInfoViewModelManager;
            }
            set {
                this._RouteInfoViewModelManager = value;
            }
        }
        
        /// <summary>
        /// 
        ///             Gets all of the RouteInfoViewModels in the scope of the RouteInfoViewModelManager.
        ///             
        /// </summary>
        public System.Collections.Generic.IEnumerable<RouteInfoViewModel> RouteInfoViewModels {
            get {
                return this.RouteInfoViewModelManager.ViewModels;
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
        /// Base type of <see cref="RouteInfoViewModel"/>
        ///             </param>
        public override void Initialize(ViewModel viewModel) {
            // Casts and delegates to InitializeRouteInfo.
            base.Initialize(viewModel);
            this.InitializeRouteInfo(((RouteInfoViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Creates a new routeInfo
        /// </summary>
        /// <returns>
        /// The created view model.
        ///             </returns>
        public virtual RouteInfoViewModel CreateRouteInfo() {
            // A new GUID identifier gives a distinct model on each call.
            return ((RouteInfoViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        /// <summary>
        /// Creates an empty view model
        /// </summary>
        /// <returns>
        /// The created view model.
        ///             </returns>
        public override ViewModel CreateEmpty() {
            // The model shares this controller's EventAggregator.
            return new RouteInfoViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Initializes a routeInfo View Model
        /// </summary>
        /// <param name="viewModel">
        /// The item to be initialized.
        /// </param>
        public virtual void InitializeRouteInfo(RouteInfoViewModel viewModel) {
            // Wires the Refresh command before the model is registered. Unlike ExploreInfo, this
            // Refresh takes no argument.
            viewModel.Refresh.Action = this.RefreshHandler;
            this.RouteInfoViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// Called when the viewmodel is disposed.
        /// </summary>
        /// <param name="viewModel">
        /// Base type of <see cref="RouteInfoViewModel"/>
        ///             </param>
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            // Removes the model from the manager on dispose.
            this.RouteInfoViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Refreshes the specified view model.
        /// </summary>
        /// <param name="viewModel">
        /// The RouteInfo view-model to operate on.
        ///             </param>
        public virtual void Refresh(RouteInfoViewModel viewModel) {
        }
        
        /// <summary>
        /// Invokes Refresh for the IViewModelCommand
        /// </summary>
        /// <param name="command">
        /// The command data to be sent to the Refresh method.
        ///             </param>
        public virtual void RefreshHandler(RefreshCommand command) {
            // command.Argument is not forwarded here. A sender of another type becomes null.
            this.Refresh((command.Sender as RouteInfoViewModel));
        }
    }
}
