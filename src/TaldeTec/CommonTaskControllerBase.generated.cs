/*
 * Controller for CommonTaskViewModel instances that only manages their lifetime. CreateCommonTask
 * asks the base Controller for a model under a new GUID identifier, Initialize adds each model to
 * an injected view model manager, and DisposingViewModel removes it. No commands are wired, so the
 * controller adds nothing beyond this bookkeeping.
 */
namespace TaldeTec {
    using System;
    using System.Collections.Generic;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using UniRx;
    using UnityEngine;
    
    
    public class CommonTaskControllerBase : Controller {
        
        private IViewModelManager<CommonTaskViewModel> _CommonTaskViewModelManager;
        
        /// <summary>
        /// Resolved by the container under the name "CommonTask"; CommonTaskViewModels,
        /// InitializeCommonTask and DisposingViewModel all throw NullReferenceException while it is
        /// null.
        /// </summary>
        [Inject("CommonTask")]
        public IViewModelManager<CommonTaskViewModel> CommonTaskViewModelManager {
            get {
                return this._CommonTaskViewModelManager;
            }
            set {
                this._CommonTaskViewModelManager = value;
            }
        }
        
        public IEnumerable<CommonTaskViewModel> CommonTaskViewModels {
            get {
                return this.CommonTaskViewModelManager.ViewModels;
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeCommonTask(((CommonTaskViewModel)(viewModel)));
        }
        
        public virtual CommonTaskViewModel CreateCommonTask() {
            return ((CommonTaskViewModel)(this.Create(Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty() {
            // Builds a model that shares this controller's event aggregator; the model is not
            // initialized or registered at this point.
            return new CommonTaskViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeCommonTask(CommonTaskViewModel viewModel) {
            this.CommonTaskViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.CommonTaskViewModelManager.Remove(viewModel);
        }
    }
}
