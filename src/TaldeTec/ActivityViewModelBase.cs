/*
 * View model for an activity screen, holding one integer index and four parameterless command
 * signals: Reward, Invite, Task and Share. Bind creates all of them. Before it runs, the
 * properties are null, and index, the Execute methods, Read and Write would dereference null. Each
 * Execute method pushes a fresh empty command into its signal. Only index is serialized, as an int
 * under the key "index". The four commands and the property are listed through FillCommands and
 * FillProperties.
 */
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using uFrame.MVVM.Services;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using System.Collections.Generic;
namespace TaldeTec {
    public class ActivityViewModelBase : ViewModel {
        
        private P<int> _indexProperty;

        private Signal<RewardCommand> _Reward;
        
        private Signal<InviteCommand> _Invite;
        
        private Signal<TaskCommand> _Task;
        
        private Signal<ShareCommand> _Share;
        
        public ActivityViewModelBase (uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual P<int> indexProperty {
            get {
                return _indexProperty;
            }
            set {
                _indexProperty = value;
            }
        }
        
        /// <summary>
        /// index is a plain-int view over indexProperty: both get and set go through its Value. The
        /// property must therefore exist, which means after Bind, and writes land in the bound
        /// P&lt;int&gt;.
        /// </summary>
        public virtual int index {
            get {
                return indexProperty.Value;
            }
            set {
                indexProperty.Value = value;
            }
        }
        
        public virtual Signal<RewardCommand> Reward {
            get {
                return _Reward;
            }
            set {
                _Reward = value;
            }
        }
        
        public virtual Signal<InviteCommand> Invite {
            get {
                return _Invite;
            }
            set {
                _Invite = value;
            }
        }
        
        public virtual Signal<TaskCommand> Task {
            get {
                return _Task;
            }
            set {
                _Task = value;
            }
        }
        
        public virtual Signal<ShareCommand> Share {
            get {
                return _Share;
            }
            set {
                _Share = value;
            }
        }
        
        public override void Bind() {
            base.Bind();
            Reward = new Signal<RewardCommand>(this);
            Invite = new Signal<InviteCommand>(this);
            Task = new Signal<TaskCommand>(this);
            Share = new Signal<ShareCommand>(this);
            // The name "index" given here matches the key used by Read and Write, so keep all
            // three in step when renaming.
            _indexProperty = new P<int>(this, "index");
        }
        
        public virtual void ExecuteReward() {
            Reward.OnNext(new RewardCommand());
        }
        
        public virtual void ExecuteInvite() {
            Invite.OnNext(new InviteCommand());
        }
        
        public virtual void ExecuteTask() {
            Task.OnNext(new TaskCommand());
        }
        
        public virtual void ExecuteShare() {
            Share.OnNext(new ShareCommand());
        }
        
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            // Assigns through the index setter, so the deserialized value goes into indexProperty
            // rather than a separate field.
            index = stream.DeserializeInt("index");
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeInt("index", index);
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // Each command is registered by name with a void parameter type, matching its Execute
            // method, which sends a command class with no members.
            list.Add(new ViewModelCommandInfo("Reward", Reward) {
                    ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("Invite", Invite) {
                    ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("Task", Task) {
                    ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("Share", Share) {
                    ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // All four flags are false here, unlike CommonTasks in
            // ActivityCommonTaskViewModelBase, which passes true, true, false, false.
            list.Add(new ViewModelPropertyInfo(_indexProperty, false, false ,false, false));
        }
    }
}
