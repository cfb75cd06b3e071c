/*
 * Registers CollectItemViewModel instances with an injected manager and removes them again when
 * they are disposed. The framework calls Initialize, which casts the view model and forwards it to
 * InitializeCollectItem. Overrides of that method must call the base version, or the view model
 * never reaches the manager.
 */
using TaldeTec;
using System;
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.MVVM.ViewModels;

namespace TaldeTec {
    public class CollectItemControllerBase :uFrame.MVVM.Controller {
    
        private uFrame.MVVM.ViewModels.IViewModelManager<CollectItemViewModel> _CollectItemViewModelManager;
    
        /// <summary>
        /// Injected under the name "CollectItem"; CollectItemViewModels reads from this manager, so
        /// it must be set before that property is used.
        /// </summary>
        [uFrame.IOC.Inject("CollectItem")]
        public uFrame.MVVM.ViewModels.IViewModelManager<CollectItemViewModel> CollectItemViewModelManager {
            get {
                return _CollectItemViewModelManager;
            }
            set {
                _CollectItemViewModelManager = value;
            }
        }
    
        public IEnumerable<CollectItemViewModel> CollectItemViewModels {
            get {
                return  CollectItemViewModelManager.ViewModels;
        }
        }

        public override void Setup() {
            base.Setup();
            
            
        }
    
        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            // The cast throws if the controller is given a view model of another type.
            InitializeCollectItem(((CollectItemViewModel)(viewModel)));
        }
    
        public virtual CollectItemViewModel CreateCollectItem() {
            // Each created view model gets a fresh GUID string as its identifier.
            return ((CollectItemViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new CollectItemViewModel(this.EventAggregator);
        }
    
        public virtual void InitializeCollectItem(CollectItemViewModel viewModel) {
            this.CollectItemViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.CollectItemViewModelManager.Remove(viewModel);
        }
    }
}
