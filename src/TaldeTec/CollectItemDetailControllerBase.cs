/*
 * Base controller for item-detail view models: it registers them with an injected manager, removes
 * them on disposal, and routes their RefreshItem command to an overridable method.
 * InitializeCollectItemDetail binds the command's action before registering, so a command executed
 * after initialization reaches RefreshItemHandler. That handler takes the sender as a
 * CollectItemDetailViewModel and passes the command argument on to RefreshItem.
 */
using TaldeTec;
using System;
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.MVVM.ViewModels;

namespace TaldeTec {
    public class CollectItemDetailControllerBase :uFrame.MVVM.Controller {
    
        private uFrame.MVVM.ViewModels.IViewModelManager<CollectItemDetailViewModel> _CollectItemDetailViewModelManager;
    
        [uFrame.IOC.Inject("CollectItemDetail")]
        public uFrame.MVVM.ViewModels.IViewModelManager<CollectItemDetailViewModel> CollectItemDetailViewModelManager {
            get {
                return _CollectItemDetailViewModelManager;
            }
            set {
                _CollectItemDetailViewModelManager = value;
            }
        }
    
        public IEnumerable<CollectItemDetailViewModel> CollectItemDetailViewModels {
            get {
                return  CollectItemDetailViewModelManager.ViewModels;
        }
        }

        public override void Setup() {
            base.Setup();
            
            
        }
    
        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            InitializeCollectItemDetail(((CollectItemDetailViewModel)(viewModel)));
        }
    
        public virtual CollectItemDetailViewModel CreateCollectItemDetail() {
            return ((CollectItemDetailViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new CollectItemDetailViewModel(this.EventAggregator);
        }
    
        public virtual void InitializeCollectItemDetail(CollectItemDetailViewModel viewModel) {
            // Because the action is bound here, a view model that never goes through Initialize
            // has no action set for RefreshItem.
            viewModel.RefreshItem.Action = this.RefreshItemHandler;
            this.CollectItemDetailViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.CollectItemDetailViewModelManager.Remove(viewModel);
        }

        public virtual void RefreshItemHandler(RefreshItemCommand command){
            // The as cast yields null for a sender of another type, and RefreshItem then receives
            // null.
            this.RefreshItem(command.Sender as CollectItemDetailViewModel,command.Argument);
        }

        /// <summary>
        /// Empty by default; CollectItemDetailController overrides it to load the item.
        /// </summary>
        public virtual void RefreshItem(CollectItemDetailViewModel viewModel, int arg){
            
        }
    }
}
