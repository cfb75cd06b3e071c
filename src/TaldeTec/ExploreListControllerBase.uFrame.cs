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
    /// View Model controller base for ExploreList
    /// </summary>
    public class ExploreListControllerBase : uFrame.MVVM.Controller {
        
        /// <summary>
        /// Injected under the "ExploreList" key, and required by every method below.
        /// </summary>
        private uFrame.MVVM.ViewModels.IViewModelManager<ExploreListViewModel> _ExploreListViewModelManager;
        
        /// <summary>
        /// Specifies the view-models manager to use -- overriding properties and injection will take precedence over this field.
        /// </summary>
        [Inject(@"ExploreList")]
        public uFrame.MVVM.ViewModels.IViewModelManager<ExploreListViewModel> ExploreListViewModelManager {
            get {
                return this._ExploreListViewModelManager;
            }
            set {
                this._ExploreListViewModelManager = value;
            }
        }
        
        /// <summary>
        /// 
        ///             Gets all of the ExploreListViewModels in the scope of the ExploreListViewModelManager.
        ///             
        /// </summary>
        public System.Collections.Generic.IEnumerable<ExploreListViewModel> ExploreListViewModels {
            get {
                return this.ExploreListViewModelManager.ViewModels;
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
        /// Base type of <see cref="ExploreListViewModel"/>
        ///             </param>
        public override void Initialize(ViewModel viewModel) {
            // Casts and delegates to InitializeExploreList.
            base.Initialize(viewModel);
            this.InitializeExploreList(((ExploreListViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Creates a new exploreList
        /// </summary>
        /// <returns>
        /// The created view model.
        ///             </returns>
        public virtual ExploreListViewModel CreateExploreList() {
            // A new GUID identifier gives a new model on each call.
            return ((ExploreListViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        /// <summary>
        /// Creates an empty view model
        /// </summary>
        /// <returns>
        /// The created view model.
        ///             </returns>
        public override ViewModel CreateEmpty() {
            // The model shares this controller's EventAggregator.
            return new ExploreListViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Initializes a exploreList View Model
        /// </summary>
        /// <param name="viewModel">
        /// The item to be initialized.
        /// </param>
        public virtual void InitializeExploreList(ExploreListViewModel viewModel) {
            // Wires the RefreshData command to this controller before the model is registered.
            viewModel.RefreshData.Action = this.RefreshDataHandler;
            this.ExploreListViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// Called when the viewmodel is disposed.
        /// </summary>
        /// <param name="viewModel">
        /// Base type of <see cref="ExploreListViewModel"/>
        ///             </param>
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            // Removes the model from the manager, matching the Add in InitializeExploreList.
            this.ExploreListViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Refreshes the explore list data.
        /// </summary>
        /// <param name="viewModel">
        /// The ExploreList view-model to operate on.
        ///             </param>
        public virtual void RefreshData(ExploreListViewModel viewModel) {
        }
        
        /// <summary>
        /// Invokes RefreshData for the IViewModelCommand
        /// </summary>
        /// <param name="command">
        /// The command data to be sent to the RefreshData method.
        ///             </param>
        public virtual void RefreshDataHandler(RefreshDataCommand command) {
            // A sender of another type becomes null through the 'as' cast.
            this.RefreshData((command.Sender as ExploreListViewModel));
        }
    }
}
