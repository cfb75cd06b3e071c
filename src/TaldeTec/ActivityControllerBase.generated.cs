/*
 * Controller for ActivityViewModel instances that connects the four commands Reward, Invite, Task
 * and Share to handler methods and tracks each initialized instance in an injected view model
 * manager. Initialize casts the incoming model and calls InitializeActivity, which sets each
 * command's Action and then adds the model to the manager. DisposingViewModel removes the model
 * after the base cleanup. Each handler unwraps the command's Sender and passes it to the virtual
 * method of the same name, so an override of Reward, Invite, Task or Share receives the view model
 * that raised the command.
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
    
    
    public class ActivityControllerBase : Controller {
        
        private IViewModelManager<ActivityViewModel> _ActivityViewModelManager;
        
        /// <summary>
        /// Injected under the name "Activity". ActivityViewModels and every initialize or dispose
        /// call dereference it, so it must be set first.
        /// </summary>
        [Inject("Activity")]
        public IViewModelManager<ActivityViewModel> ActivityViewModelManager {
            get {
                return this._ActivityViewModelManager;
            }
            set {
                this._ActivityViewModelManager = value;
            }
        }
        
        public IEnumerable<ActivityViewModel> ActivityViewModels {
            get {
                return this.ActivityViewModelManager.ViewModels;
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeActivity(((ActivityViewModel)(viewModel)));
        }
        
        public virtual ActivityViewModel CreateActivity() {
            // A new GUID string gives each created view model its own identifier; the cast throws
            // if the base Create returns another type.
            return ((ActivityViewModel)(this.Create(Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty() {
            return new ActivityViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeActivity(ActivityViewModel viewModel) {
            viewModel.Reward.Action = this.RewardHandler;
            viewModel.Invite.Action = this.InviteHandler;
            viewModel.Task.Action = this.TaskHandler;
            viewModel.Share.Action = this.ShareHandler;
            // Registration comes after the command wiring, so a model listed by the manager
            // already has all four handlers attached.
            this.ActivityViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.ActivityViewModelManager.Remove(viewModel);
        }
        
        public virtual void Reward(ActivityViewModel viewModel) {
        }
        
        public virtual void Invite(ActivityViewModel viewModel) {
        }
        
        public virtual void Task(ActivityViewModel viewModel) {
        }
        
        public virtual void Share(ActivityViewModel viewModel) {
        }
        
        public virtual void RewardHandler(RewardCommand command) {
            // The as cast yields null instead of throwing when the sender is not an
            // ActivityViewModel, so Reward can receive null.
            this.Reward((command.Sender as ActivityViewModel));
        }
        
        public virtual void InviteHandler(InviteCommand command) {
            this.Invite((command.Sender as ActivityViewModel));
        }
        
        public virtual void TaskHandler(TaskCommand command) {
            this.Task((command.Sender as ActivityViewModel));
        }
        
        public virtual void ShareHandler(ShareCommand command) {
            this.Share((command.Sender as ActivityViewModel));
        }
    }
}
