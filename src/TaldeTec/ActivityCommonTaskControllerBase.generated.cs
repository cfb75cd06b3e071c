/*
 * Controller for ActivityCommonTaskViewModel instances: it creates them, registers each in an
 * injected view model manager and routes their GetTasks command to a handler.
 * CreateActivityCommonTask asks the base Controller for a new instance under a fresh GUID
 * identifier. Initialize then points GetTasks.Action at GetTasksHandler and adds the instance to
 * the manager, and DisposingViewModel removes it again. Every method here reads the manager, so it
 * must be injected before any view model is initialized, listed or disposed.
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
    
    
    public class ActivityCommonTaskControllerBase : Controller {
        
        private IViewModelManager<ActivityCommonTaskViewModel> _ActivityCommonTaskViewModelManager;
        
        /// <summary>
        /// The container fills this under the name "ActivityCommonTask"; while it is null, every
        /// member that touches it throws NullReferenceException.
        /// </summary>
        [Inject("ActivityCommonTask")]
        public IViewModelManager<ActivityCommonTaskViewModel> ActivityCommonTaskViewModelManager {
            get {
                return this._ActivityCommonTaskViewModelManager;
            }
            set {
                this._ActivityCommonTaskViewModelManager = value;
            }
        }
        
        public IEnumerable<ActivityCommonTaskViewModel> ActivityCommonTaskViewModels {
            get {
                return this.ActivityCommonTaskViewModelManager.ViewModels;
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            // The direct cast throws InvalidCastException if the controller is given any other
            // ViewModel type.
            this.InitializeActivityCommonTask(((ActivityCommonTaskViewModel)(viewModel)));
        }
        
        public virtual ActivityCommonTaskViewModel CreateActivityCommonTask() {
            return ((ActivityCommonTaskViewModel)(this.Create(Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty() {
            return new ActivityCommonTaskViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeActivityCommonTask(ActivityCommonTaskViewModel viewModel) {
            // From here on, each command sent through GetTasks reaches GetTasksHandler, which
            // unwraps its Sender with an as cast, so GetTasks gets null when the sender is another
            // type.
            viewModel.GetTasks.Action = this.GetTasksHandler;
            this.ActivityCommonTaskViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.ActivityCommonTaskViewModelManager.Remove(viewModel);
        }
        
        public virtual void GetTasks(ActivityCommonTaskViewModel viewModel) {
        }
        
        public virtual void GetTasksHandler(GetTasksCommand command) {
            this.GetTasks((command.Sender as ActivityCommonTaskViewModel));
        }
    }
}
