/*
 * Keeps ExchangeItemViewModel instances registered with an injected manager. Initialize casts the
 * incoming view model and calls InitializeExchangeItem, which adds it; DisposingViewModel runs the
 * base disposal and then removes it from the same manager.
 */
using TaldeTec;
using System;
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.MVVM.ViewModels;

namespace TaldeTec {
    public class ExchangeItemControllerBase :uFrame.MVVM.Controller {
    
        private uFrame.MVVM.ViewModels.IViewModelManager<ExchangeItemViewModel> _ExchangeItemViewModelManager;
    
        /// <summary>
        /// Injected under the name "ExchangeItem"; ExchangeItemViewModels reads through this
        /// manager, so it must be set first.
        /// </summary>
        [uFrame.IOC.Inject("ExchangeItem")]
        public uFrame.MVVM.ViewModels.IViewModelManager<ExchangeItemViewModel> ExchangeItemViewModelManager {
            get {
                return _ExchangeItemViewModelManager;
            }
            set {
                _ExchangeItemViewModelManager = value;
            }
        }
    
        public IEnumerable<ExchangeItemViewModel> ExchangeItemViewModels {
            get {
                return  ExchangeItemViewModelManager.ViewModels;
        }
        }

        public override void Setup() {
            base.Setup();
            
            
        }
    
        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            // Overrides of InitializeExchangeItem must call the base method, or the view model is
            // not added to the manager.
            InitializeExchangeItem(((ExchangeItemViewModel)(viewModel)));
        }
    
        public virtual ExchangeItemViewModel CreateExchangeItem() {
            return ((ExchangeItemViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            // The new view model shares this controller's EventAggregator.
            return new ExchangeItemViewModel(this.EventAggregator);
        }
    
        public virtual void InitializeExchangeItem(ExchangeItemViewModel viewModel) {
            this.ExchangeItemViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.ExchangeItemViewModelManager.Remove(viewModel);
        }
    }
}
