/*
 * Base view for the activity screen. It holds serialized references to the ActivityViews container
 * and to the four sub-panel templates. It binds four target objects to the view model's Reward,
 * Task, Invite and Share commands, and binds the index property to the virtual indexChanged hook.
 * InitializeViewModel copies the serialized _index into the model before Bind runs, so a value
 * written to _index beforehand becomes the starting index. Each binding is switched by its own
 * _Bind flag. The Execute methods push commands into the model's command streams with Sender set
 * to the current model.
 */
namespace TaldeTec {
    using System;
    using System.Diagnostics;
    using UniRx;
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Views;
    
    
    public class ActivityViewBase : ViewBase {
        
        /// <summary>
        /// The container whose children are the sub-panels that ActivityView shows and hides.
        /// </summary>
        [UnityEngine.SerializeField()]
        private ActivityViews _ActivityViews;
        
        /// <summary>
        /// This field and the three below are the templates ActivityView clones on the first visit
        /// to each index; they are reached through the lazy properties.
        /// </summary>
        [UnityEngine.SerializeField()]
        private Activity_OnlineReward _Activity_OnlineReward;
        
        [UnityEngine.SerializeField()]
        private Activity_Invite _Activity_Invite;
        
        [UnityEngine.SerializeField()]
        private Activity_Share _Activity_Share;
        
        [UnityEngine.SerializeField()]
        private Activity_CommonTask _Activity_CommonTask;
        
        /// <summary>
        /// Copied into the model's index by InitializeViewModel; ActivityGui writes it when no
        /// model exists yet.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public int _index;
        
        /// <summary>
        /// This field and the three below are the game objects bound to the Reward, Task, Invite
        /// and Share commands in Bind.
        /// </summary>
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("Reward")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Rewardtarget")]
        [UnityEngine.HideInInspector()]
        protected UnityEngine.GameObject _RewardTarget;
        
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("Task")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Tasktarget")]
        [UnityEngine.HideInInspector()]
        protected UnityEngine.GameObject _TaskTarget;
        
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("Invite")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Invitetarget")]
        [UnityEngine.HideInInspector()]
        protected UnityEngine.GameObject _InviteTarget;
        
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("Share")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Sharetarget")]
        [UnityEngine.HideInInspector()]
        protected UnityEngine.GameObject _ShareTarget;
        
        /// <summary>
        /// Passed as the third argument of BindProperty for the index binding.
        /// </summary>
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("index")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_indexonlyWhenChanged")]
        [UnityEngine.HideInInspector()]
        protected bool _indexOnlyWhenChanged;
        
        /// <summary>
        /// Each of these flags lets Bind skip one binding; when a flag is cleared, the matching
        /// target or hook is not connected.
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("Reward")]
        [UnityEngine.HideInInspector()]
        public bool _BindReward = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("Task")]
        [UnityEngine.HideInInspector()]
        public bool _BindTask = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("Invite")]
        [UnityEngine.HideInInspector()]
        public bool _BindInvite = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("Share")]
        [UnityEngine.HideInInspector()]
        public bool _BindShare = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("index")]
        [UnityEngine.HideInInspector()]
        public bool _Bindindex = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(ActivityViewModel);
            }
        }
        
        public ActivityViewModel Activity {
            get {
                // A plain cast: null before a model is attached, and it throws for any other view
                // model type.
                return ((ActivityViewModel)(this.ViewModelObject));
            }
        }
        
        public virtual ActivityViews ActivityViews {
            get {
                // If the field was not assigned in the editor, EnsureComponent runs against this
                // view's own game object on first access, and the result is cached in the field.
                return (this._ActivityViews ?? (this._ActivityViews = ViewBindings.EnsureComponent<ActivityViews>(this.gameObject)));
            }
        }
        
        public virtual Activity_OnlineReward Activity_OnlineReward {
            get {
                // Same lazy pattern as ActivityViews, applied to the online-reward template; the
                // three properties below repeat it for their templates.
                return (this._Activity_OnlineReward ?? (this._Activity_OnlineReward = ViewBindings.EnsureComponent<Activity_OnlineReward>(this.gameObject)));
            }
        }
        
        public virtual Activity_Invite Activity_Invite {
            get {
                return (this._Activity_Invite ?? (this._Activity_Invite = ViewBindings.EnsureComponent<Activity_Invite>(this.gameObject)));
            }
        }
        
        public virtual Activity_Share Activity_Share {
            get {
                return (this._Activity_Share ?? (this._Activity_Share = ViewBindings.EnsureComponent<Activity_Share>(this.gameObject)));
            }
        }
        
        public virtual Activity_CommonTask Activity_CommonTask {
            get {
                return (this._Activity_CommonTask ?? (this._Activity_CommonTask = ViewBindings.EnsureComponent<Activity_CommonTask>(this.gameObject)));
            }
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
            base.InitializeViewModel(model);
            // The cast throws if the framework supplies a model of another type.
            var hotSpotLocatorVM = ((ActivityViewModel)(model));
            // Runs before Bind, so indexChanged first sees this seeded value.
            hotSpotLocatorVM.index = this._index;
        }
        
        public override void Bind() {
            base.Bind();
            if (this._BindReward) {
                // Each Bind call here connects one serialized target object to one command stream
                // on the model.
                this.BindGameObjectToCommand(this._RewardTarget, this.Activity.Reward);
            }
            if (this._BindTask) {
                this.BindGameObjectToCommand(this._TaskTarget, this.Activity.Task);
            }
            if (this._BindInvite) {
                this.BindGameObjectToCommand(this._InviteTarget, this.Activity.Invite);
            }
            if (this._BindShare) {
                this.BindGameObjectToCommand(this._ShareTarget, this.Activity.Share);
            }
            if (this._Bindindex) {
                // After this call, every write to the model's index reaches indexChanged,
                // including writes made by ActivityGui.SetViewIndex.
                this.BindProperty<int>(this.Activity.indexProperty, this.indexChanged, _indexOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Empty hook; ActivityView overrides it to switch panels.
        /// </summary>
        public virtual void indexChanged(int arg1) {
        }
        
        public virtual void ExecuteReward() {
            // Each call builds a new command with Sender set to the current model; the next three
            // methods do the same for their commands.
            this.Activity.Reward.OnNext(new RewardCommand() {
                    Sender = this.Activity});
        }
        
        public virtual void ExecuteInvite() {
            this.Activity.Invite.OnNext(new InviteCommand() {
                    Sender = this.Activity});
        }
        
        public virtual void ExecuteTask() {
            this.Activity.Task.OnNext(new TaskCommand() {
                    Sender = this.Activity});
        }
        
        public virtual void ExecuteShare() {
            this.Activity.Share.OnNext(new ShareCommand() {
                    Sender = this.Activity});
        }
        
        public virtual void ExecuteReward(RewardCommand command) {
            // Overwrites any Sender the caller set, and the three overloads below do the same, so
            // handlers always see this view's model as the sender.
            command.Sender = this.Activity;
            this.Activity.Reward.OnNext(command);
        }
        
        public virtual void ExecuteInvite(InviteCommand command) {
            command.Sender = this.Activity;
            this.Activity.Invite.OnNext(command);
        }
        
        public virtual void ExecuteTask(TaskCommand command) {
            command.Sender = this.Activity;
            this.Activity.Task.OnNext(command);
        }
        
        public virtual void ExecuteShare(ShareCommand command) {
            command.Sender = this.Activity;
            this.Activity.Share.OnNext(command);
        }
    }
}
