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
    /// View Model controller base for ExploreInfo
    /// </summary>
    public class ExploreInfoControllerBase : uFrame.MVVM.Controller {
        
        /// <summary>
        /// Injected under the "ExploreInfo" key. It must be set before any view model is
        /// initialized or disposed.
        /// </summary>
        private uFrame.MVVM.ViewModels.IViewModelManager<ExploreInfoViewModel> _ExploreInfoViewModelManager;
        
        /// <summary>
        /// Specifies the view-models manager to use -- overriding properties and injection will take precedence over this field.
        /// </summary>
        [Inject(@"ExploreInfo")]
        public uFrame.MVVM.ViewModels.IViewModelManager<ExploreInfoViewModel> ExploreInfoViewModelManager {
            get {
                return this._ExploreInfoViewModelManager;
            }
            set {
                this._ExploreInfoViewModelManager = value;
            }
        }
        
        /// <summary>
        /// 
        ///             Gets all of the ExploreInfoViewModels in the scope of the ExploreInfoViewModelManager.
        ///             
        /// </summary>
        public System.Collections.Generic.IEnumerable<ExploreInfoViewModel> ExploreInfoViewModels {
            get {
                return this.ExploreInfoViewModelManager.ViewModels;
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
        /// Base type of <see cref="ExploreInfoViewModel"/>
        ///             </param>
        public override void Initialize(ViewModel viewModel) {
            // Casts to ExploreInfoViewModel before the type-specific setup. A model of another
            // type throws here.
            base.Initialize(viewModel);
            this.InitializeExploreInfo(((ExploreInfoViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Creates a new exploreInfo
        /// </summary>
        /// <returns>
        /// The created view model.
        ///             </returns>
        public virtual ExploreInfoViewModel CreateExploreInfo() {
            // Each call gets a new GUID identifier, so repeated calls never return the same model.
            return ((ExploreInfoViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        /// <summary>
        /// Creates an empty view model
        /// </summary>
        /// <returns>
        /// The created view model.
        ///             </returns>
        public override ViewModel CreateEmpty() {
            // The model shares the controller's EventAggregator.
            return new ExploreInfoViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Initializes a exploreInfo View Model
        /// </summary>
        /// <param name="viewModel">
        /// The item to be initialized.
        /// </param>
        public virtual void InitializeExploreInfo(ExploreInfoViewModel viewModel) {
            // Routes the Refresh command to this controller. Without this assignment, executing
            // the command would not call Refresh.
            viewModel.Refresh.Action = this.RefreshHandler;
            // Registers the model with the manager after its command is wired.
            this.ExploreInfoViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// Called when the viewmodel is disposed.
        /// </summary>
        /// <param name="viewModel">
        /// Base type of <see cref="ExploreInfoViewModel"/>
        ///             </param>
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            // Removes the model from the manager, matching the Add in InitializeExploreInfo.
            this.ExploreInfoViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Invokes Refresh for the IViewModelCommand
        /// </summary>
        /// <param name="command">
        /// The command data to be sent to the Refresh method.
        ///             </param>
        public virtual void RefreshHandler(RefreshCommand command) {
            // If the sender is not an ExploreInfoViewModel, the 'as' cast passes null.
            // command.Argument is forwarded as arg.
            this.Refresh((command.Sender as ExploreInfoViewModel), command.Argument);
        }
        
        /// <summary>
        /// Refreshes this info.
        /// </summary>
        /// <param name="viewModel">
        /// The ExploreInfo view-model to operate on.
        ///             </param>
        public virtual void Refresh(ExploreInfoViewModel viewModel, int arg) {
        }
    }
}
