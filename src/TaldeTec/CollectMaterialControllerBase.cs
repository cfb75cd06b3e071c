/*
 * Tracks CollectMaterialViewModel instances in an injected manager for as long as they live.
 * Initialize casts the view model and calls InitializeCollectMaterial, which adds it to the
 * manager; DisposingViewModel removes it again after the base disposal step.
 */
using TaldeTec;
using System;
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.MVVM.ViewModels;

namespace TaldeTec {
    public class CollectMaterialControllerBase :uFrame.MVVM.Controller {
    
        private uFrame.MVVM.ViewModels.IViewModelManager<CollectMaterialViewModel> _CollectMaterialViewModelManager;
    
        /// <summary>
        /// Resolved under the name "CollectMaterial"; CollectMaterialViewModels simply exposes this
        /// manager's list.
        /// </summary>
        [uFrame.IOC.Inject("CollectMaterial")]
        public uFrame.MVVM.ViewModels.IViewModelManager<CollectMaterialViewModel> CollectMaterialViewModelManager {
            get {
                return _CollectMaterialViewModelManager;
            }
            set {
                _CollectMaterialViewModelManager = value;
            }
        }
    
        public IEnumerable<CollectMaterialViewModel> CollectMaterialViewModels {
            get {
                return  CollectMaterialViewModelManager.ViewModels;
        }
        }

        public override void Setup() {
            base.Setup();
            
            
        }
    
        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            InitializeCollectMaterial(((CollectMaterialViewModel)(viewModel)));
        }
    
        public virtual CollectMaterialViewModel CreateCollectMaterial() {
            // Creates a view model under a new GUID string identifier and casts the result to the
            // material type.
            return ((CollectMaterialViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            // Builds an empty view model wired to this controller's EventAggregator.
            return new CollectMaterialViewModel(this.EventAggregator);
        }
    
        public virtual void InitializeCollectMaterial(CollectMaterialViewModel viewModel) {
            this.CollectMaterialViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.CollectMaterialViewModelManager.Remove(viewModel);
        }
    }
}
