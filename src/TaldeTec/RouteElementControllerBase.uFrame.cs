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
    /// View Model controller base for RouteElement
    /// </summary>
    public class RouteElementControllerBase : uFrame.MVVM.Controller {
        
        /// <summary>
        /// Injected under the "RouteElement" key, and required by every method below.
        /// </summary>
        private uFrame.MVVM.ViewModels.IViewModelManager<RouteElementViewModel> _RouteElementViewModelManager;
        
        /// <summary>
        /// Specifies the view-models manager to use -- overriding properties and injection will take precedence over this field.
        /// </summary>
        [Inject(@"RouteElement")]
        public uFrame.MVVM.ViewModels.IViewModelManager<RouteElementViewModel> RouteElementViewModelManager {
            get {
                return this._RouteElementViewModelManager;
            }
            set {
                this._RouteElementViewModelManager = value;
            }
        }
        
        /// <summary>
        /// 
        ///             Gets all of the RouteElementViewModels in the scope of the RouteElementViewModelManager.
        ///             
        /// </summary>
        public System.Collections.Generic.IEnumerable<RouteElementViewModel> RouteElementViewModels {
            get {
                return this.RouteElementViewModelManager.ViewModels;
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
        /// Base type of <see cref="RouteElementViewModel"/>
        ///             </param>
        public override void Initialize(ViewModel viewModel) {
            // Casts and delegates to InitializeRouteElement.
            base.Initialize(viewModel);
            this.InitializeRouteElement(((RouteElementViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Creates a new routeElement
        /// </summary>
        /// <returns>
        /// The created view model.
        ///             </returns>
        public virtual RouteElementViewModel CreateRouteElement() {
            // A new GUID identifier gives a distinct model on each call.
            return ((RouteElementViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        /// <summary>
        /// Creates an empty view model
        /// </summary>
        /// <returns>
        /// The created view model.
        ///             </returns>
        public override ViewModel CreateEmpty() {
            // The model shares this controller's EventAggregator.
            return new RouteElementViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Initializes a routeElement View Model
        /// </summary>
        /// <param name="viewModel">
        /// The item to be initialized.
        /// </param>
        public virtual void InitializeRouteElement(RouteElementViewModel viewModel) {
            // All three commands must be wired here. Any command left unwired does nothing when it
            // is executed.
            viewModel.ResetMainRouteWhenLogin.Action = this.ResetMainRouteWhenLoginHandler;
            viewModel.RefrshRoute.Action = this.RefrshRouteHandler;
            viewModel.SetMainRoute.Action = this.SetMainRouteHandler;
            // Registers the model after its commands are wired.
            this.RouteElementViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// Called when the viewmodel is disposed.
        /// </summary>
        /// <param name="viewModel">
        /// Base type of <see cref="RouteElementViewModel"/>
        ///             </param>
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            // Removes the model from the manager on dispose.
            this.RouteElementViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// when login again reset current route to main route
        /// </summary>
        /// <param name="viewModel">
        /// The RouteElement view-model to operate on.
        ///             </param>
        public virtual void ResetMainRouteWhenLogin(RouteElementViewModel viewModel) {
        }
        
        /// <param name="viewModel">
        /// The RouteElement view-model to operate on.
        ///             </param>
        public virtual void RefrshRoute(RouteElementViewModel viewModel) {
        }
        
        /// <summary>
        /// Invokes ResetMainRouteWhenLogin for the IViewModelCommand
        /// </summary>
        /// <param name="command">
        /// The command data to be sent to the ResetMainRouteWhenLogin method.
        ///             </param>
        public virtual void ResetMainRouteWhenLoginHandler(ResetMainRouteWhenLoginCommand command) {
            // A sender of another type becomes null through the 'as' cast.
            this.ResetMainRouteWhenLogin((command.Sender as RouteElementViewModel));
        }
        
        /// <summary>
        /// Invokes RefrshRoute for the IViewModelCommand
        /// </summary>
        /// <param name="command">
        /// The command data to be sent to the RefrshRoute method.
        ///             </param>
        public virtual void RefrshRouteHandler(RefrshRouteCommand command) {
            // A sender of another type becomes null through the 'as' cast.
            this.RefrshRoute((command.Sender as RouteElementViewModel));
        }
        
        /// <summary>
        /// Invokes SetMainRoute for the IViewModelCommand
        /// </summary>
        /// <param name="command">
        /// The command data to be sent to the SetMainRoute method.
        ///             </param>
        public virtual void SetMainRouteHandler(SetMainRouteCommand command) {
            // Forwards command.Argument as the arg of SetMainRoute.
            this.SetMainRoute((command.Sender as RouteElementViewModel), command.Argument);
        }
        
        /// <summary>
        /// change main route
        /// </summary>
        /// <param name="viewModel">
        /// The RouteElement view-model to operate on.
        ///             </param>
        public virtual void SetMainRoute(RouteElementViewModel viewModel, int arg) {
        }
    }
}
