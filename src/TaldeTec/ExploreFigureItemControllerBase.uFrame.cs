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
    /// View Model controller base for ExploreFigureItem
    /// </summary>
    public class ExploreFigureItemControllerBase : uFrame.MVVM.Controller {
        
        /// <summary>
        /// Set by injection under the "ExploreFigureItem" key. Every method below assumes it is
        /// non-null.
        /// </summary>
        private uFrame.MVVM.ViewModels.IViewModelManager<ExploreFigureItemViewModel> _ExploreFigureItemViewModelManager;
        
        /// <summary>
        /// Specifies the view-models manager to use -- overriding properties and injection will take precedence over this field.
        /// </summary>
        [Inject(@"ExploreFigureItem")]
        public uFrame.MVVM.ViewModels.IViewModelManager<ExploreFigureItemViewModel> ExploreFigureItemViewModelManager {
            get {
                return this._ExploreFigureItemViewModelManager;
            }
            set {
                this._ExploreFigureItemViewModelManager = value;
            }
        }
        
        /// <summary>
        /// 
        ///             Gets all of the ExploreFigureItemViewModels in the scope of the ExploreFigureItemViewModelManager.
        ///             
        /// </summary>
        public System.Collections.Generic.IEnumerable<ExploreFigureItemViewModel> ExploreFigureItemViewModels {
            get {
                return this.ExploreFigureItemViewModelManager.ViewModels;
            }
        }
        
        /// <summary>
        /// Nothing beyond the base setup. It is kept as an override point for subclasses.
        /// </summary>
        public override void Setup() {
            base.Setup();
        }
        
        /// <summary>
        /// Called right after the View-Model is constructed. Note that nothing is really known about the state of the view-model, e.g. if its being pulled out of storage, this is the first method that will be called when retrieved. Implementors should initialize the view model with the appropriate state and set up binders to the datacontext here.
        /// </summary>
        /// <param name="viewModel">
        /// Base type of <see cref="ExploreFigureItemViewModel"/>
        ///             </param>
        public override void Initialize(ViewModel viewModel) {
            // The cast assumes this controller only receives ExploreFigureItemViewModel instances.
            // Registration in the manager happens in InitializeExploreFigureItem.
            base.Initialize(viewModel);
            this.InitializeExploreFigureItem(((ExploreFigureItemViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Creates a new exploreFigureItem
        /// </summary>
        /// <returns>
        /// The created view model.
        ///             </returns>
        public virtual ExploreFigureItemViewModel CreateExploreFigureItem() {
            // A fresh GUID is used as the identifier, so each call creates a new, distinct view
            // model.
            return ((ExploreFigureItemViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        /// <summary>
        /// Creates an empty view model
        /// </summary>
        /// <returns>
        /// The created view model.
        ///             </returns>
        public override ViewModel CreateEmpty() {
            // The model shares this controller's EventAggregator, so events it publishes reach the
            // same bus.
            return new ExploreFigureItemViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Initializes a exploreFigureItem View Model
        /// </summary>
        /// <param name="viewModel">
        /// The item to be initialized.
        /// </param>
        public virtual void InitializeExploreFigureItem(ExploreFigureItemViewModel viewModel) {
            // Registers the model so that ExploreFigureItemViewModels includes it. Overrides must
            // call the base method, or the model is never listed.
            this.ExploreFigureItemViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// Called when the viewmodel is disposed.
        /// </summary>
        /// <param name="viewModel">
        /// Base type of <see cref="ExploreFigureItemViewModel"/>
        ///             </param>
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            // Removes the model from the manager on dispose, which mirrors the Add done in
            // InitializeExploreFigureItem.
            this.ExploreFigureItemViewModelManager.Remove(viewModel);
        }
    }
}
