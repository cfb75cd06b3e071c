/*
 * Declares the base view components that connect Unity UI objects to the activity view models and
 * send user actions to them as commands. Each component gets its view model by casting the view
 * model of the view it is attached to. Each Execute method then fills in the command's Sender with
 * that view model and pushes the command through OnNext on the matching command stream, where
 * subscribers handle it. Five of the classes expose the same Activity command set. One class
 * exposes GetTasks, and one exposes only its typed view model.
 */
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
namespace TaldeTec {
    /// <summary>
    /// Hand-written subclasses can override any of the virtual Execute methods to change how a UI
    /// event becomes a command.
    /// </summary>
    public class ActivityViewsBase : ViewComponent {
        
        /// <summary>
        /// Uses a direct cast, so a view bound to any other view model type throws
        /// InvalidCastException on first access. A null view model object gives null, and the
        /// Execute methods then fail on the member access.
        /// </summary>
        public virtual ActivityViewModel Activity {
            get {
                return ((ActivityViewModel)(View.ViewModelObject));
            }
        }
        
        /// <summary>
        /// Builds a new RewardCommand for each call, with only Sender set. Suited to a button
        /// handler that carries no extra data.
        /// </summary>
        public virtual void ExecuteReward() {
            Activity.Reward.OnNext(new RewardCommand() {
                    Sender = Activity,
            });
        }
        
        public virtual void ExecuteInvite() {
            Activity.Invite.OnNext(new InviteCommand() {
                    Sender = Activity,
            });
        }
        
        public virtual void ExecuteTask() {
            Activity.Task.OnNext(new TaskCommand() {
                    Sender = Activity,
            });
        }
        
        public virtual void ExecuteShare() {
            Activity.Share.OnNext(new ShareCommand() {
                    Sender = Activity,
            });
        }
        
        /// <summary>
        /// Overwrites any Sender the caller already set, so the command always reports this
        /// component's view model as its source. The object is changed in place before it is
        /// emitted.
        /// </summary>
        public virtual void ExecuteReward(RewardCommand command) {
            command.Sender = Activity;
            Activity.Reward.OnNext(command);
        }
        
        public virtual void ExecuteInvite(InviteCommand command) {
            command.Sender = Activity;
            Activity.Invite.OnNext(command);
        }
        
        public virtual void ExecuteTask(TaskCommand command) {
            command.Sender = Activity;
            Activity.Task.OnNext(command);
        }
        
        public virtual void ExecuteShare(ShareCommand command) {
            command.Sender = Activity;
            Activity.Share.OnNext(command);
        }
    }
    
    /// <summary>
    /// Targets ActivityCommonTaskViewModel rather than ActivityViewModel and offers only the
    /// GetTasks command.
    /// </summary>
    public class ActivityCommonTaskObjBase : ViewComponent {
        
        public virtual ActivityCommonTaskViewModel ActivityCommonTask {
            get {
                return ((ActivityCommonTaskViewModel)(View.ViewModelObject));
            }
        }
        
        /// <summary>
        /// Same pattern as the activity commands: a fresh GetTasksCommand whose Sender is the bound
        /// view model.
        /// </summary>
        public virtual void ExecuteGetTasks() {
            ActivityCommonTask.GetTasks.OnNext(new GetTasksCommand() {
                    Sender = ActivityCommonTask,
            });
        }
        
        /// <summary>
        /// Takes a command that the caller has already populated and only stamps Sender before
        /// pushing it.
        /// </summary>
        public virtual void ExecuteGetTasks(GetTasksCommand command) {
            command.Sender = ActivityCommonTask;
            ActivityCommonTask.GetTasks.OnNext(command);
        }
    }
    
    /// <summary>
    /// Same Activity cast and the same four command pairs as ActivityViewsBase, so a subclass can
    /// bind to the common-task part of the activity UI independently.
    /// </summary>
    public class Activity_CommonTaskBase : ViewComponent {
        
        public virtual ActivityViewModel Activity {
            get {
                return ((ActivityViewModel)(View.ViewModelObject));
            }
        }
        
        public virtual void ExecuteReward() {
            Activity.Reward.OnNext(new RewardCommand() {
                    Sender = Activity,
            });
        }
        
        public virtual void ExecuteInvite() {
            Activity.Invite.OnNext(new InviteCommand() {
                    Sender = Activity,
            });
        }
        
        public virtual void ExecuteTask() {
            Activity.Task.OnNext(new TaskCommand() {
                    Sender = Activity,
            });
        }
        
        public virtual void ExecuteShare() {
            Activity.Share.OnNext(new ShareCommand() {
                    Sender = Activity,
            });
        }
        
        public virtual void ExecuteReward(RewardCommand command) {
            command.Sender = Activity;
            Activity.Reward.OnNext(command);
        }
        
        public virtual void ExecuteInvite(InviteCommand command) {
            command.Sender = Activity;
            Activity.Invite.OnNext(command);
        }
        
        public virtual void ExecuteTask(TaskCommand command) {
            command.Sender = Activity;
            Activity.Task.OnNext(command);
        }
        
        public virtual void ExecuteShare(ShareCommand command) {
            command.Sender = Activity;
            Activity.Share.OnNext(command);
        }
    }
    
    /// <summary>
    /// Base for the invite panel. The Activity_Invite subclass adds sharing logic on top of these
    /// command helpers.
    /// </summary>
    public class Activity_InviteBase : ViewComponent {
        
        public virtual ActivityViewModel Activity {
            get {
                return ((ActivityViewModel)(View.ViewModelObject));
            }
        }
        
        public virtual void ExecuteReward() {
            Activity.Reward.OnNext(new RewardCommand() {
                    Sender = Activity,
            });
        }
        
        public virtual void ExecuteInvite() {
            Activity.Invite.OnNext(new InviteCommand() {
                    Sender = Activity,
            });
        }
        
        public virtual void ExecuteTask() {
            Activity.Task.OnNext(new TaskCommand() {
                    Sender = Activity,
            });
        }
        
        public virtual void ExecuteShare() {
            Activity.Share.OnNext(new ShareCommand() {
                    Sender = Activity,
            });
        }
        
        public virtual void ExecuteReward(RewardCommand command) {
            command.Sender = Activity;
            Activity.Reward.OnNext(command);
        }
        
        public virtual void ExecuteInvite(InviteCommand command) {
            command.Sender = Activity;
            Activity.Invite.OnNext(command);
        }
        
        public virtual void ExecuteTask(TaskCommand command) {
            command.Sender = Activity;
            Activity.Task.OnNext(command);
        }
        
        public virtual void ExecuteShare(ShareCommand command) {
            command.Sender = Activity;
            Activity.Share.OnNext(command);
        }
    }
    
    /// <summary>
    /// Has no commands and gives only typed access to CommonTaskViewModel through the same cast.
    /// </summary>
    public class CommonTaskObjBase : ViewComponent {
        
        public virtual CommonTaskViewModel CommonTask {
            get {
                return ((CommonTaskViewModel)(View.ViewModelObject));
            }
        }
    }
    
    /// <summary>
    /// Another copy of the Activity command surface, used as the base for the share panel
    /// component.
    /// </summary>
    public class Activity_ShareBase : ViewComponent {
        
        public virtual ActivityViewModel Activity {
            get {
                return ((ActivityViewModel)(View.ViewModelObject));
            }
        }
        
        public virtual void ExecuteReward() {
            Activity.Reward.OnNext(new RewardCommand() {
                    Sender = Activity,
            });
        }
        
        public virtual void ExecuteInvite() {
            Activity.Invite.OnNext(new InviteCommand() {
                    Sender = Activity,
            });
        }
        
        public virtual void ExecuteTask() {
            Activity.Task.OnNext(new TaskCommand() {
                    Sender = Activity,
            });
        }
        
        public virtual void ExecuteShare() {
            Activity.Share.OnNext(new ShareCommand() {
                    Sender = Activity,
            });
        }
        
        public virtual void ExecuteReward(RewardCommand command) {
            command.Sender = Activity;
            Activity.Reward.OnNext(command);
        }
        
        public virtual void ExecuteInvite(InviteCommand command) {
            command.Sender = Activity;
            Activity.Invite.OnNext(command);
        }
        
        public virtual void ExecuteTask(TaskCommand command) {
            command.Sender = Activity;
            Activity.Task.OnNext(command);
        }
        
        public virtual void ExecuteShare(ShareCommand command) {
            command.Sender = Activity;
            Activity.Share.OnNext(command);
        }
    }
    
    /// <summary>
    /// Base for the online reward panel. Its subclass adds nothing, so these members are its whole
    /// behaviour.
    /// </summary>
    public class Activity_OnlineRewardBase : ViewComponent {
        
        public virtual ActivityViewModel Activity {
            get {
                return ((ActivityViewModel)(View.ViewModelObject));
            }
        }
        
        public virtual void ExecuteReward() {
            Activity.Reward.OnNext(new RewardCommand() {
                    Sender = Activity,
            });
        }
        
        public virtual void ExecuteInvite() {
            Activity.Invite.OnNext(new InviteCommand() {
                    Sender = Activity,
            });
        }
        
        public virtual void ExecuteTask() {
            Activity.Task.OnNext(new TaskCommand() {
                    Sender = Activity,
            });
        }
        
        public virtual void ExecuteShare() {
            Activity.Share.OnNext(new ShareCommand() {
                    Sender = Activity,
            });
        }
        
        public virtual void ExecuteReward(RewardCommand command) {
            command.Sender = Activity;
            Activity.Reward.OnNext(command);
        }
        
        public virtual void ExecuteInvite(InviteCommand command) {
            command.Sender = Activity;
            Activity.Invite.OnNext(command);
        }
        
        public virtual void ExecuteTask(TaskCommand command) {
            command.Sender = Activity;
            Activity.Task.OnNext(command);
        }
        
        /// <summary>
        /// Like the other overloads, this changes the passed command before emitting it. A caller
        /// that reuses one command object will see its Sender replaced.
        /// </summary>
        public virtual void ExecuteShare(ShareCommand command) {
            command.Sender = Activity;
            Activity.Share.OnNext(command);
        }
    }
}
