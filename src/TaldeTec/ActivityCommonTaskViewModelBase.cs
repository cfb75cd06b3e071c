/*
 * View model state for a list of common tasks plus one parameterless GetTasks command. Bind must
 * run first: it creates the GetTasks signal and the CommonTasks collection, and until then both
 * properties return null. ExecuteGetTasks, Read and Write all depend on that. Read and Write touch
 * CommonTasks only when the stream asks for deep serialization, and both use the key
 * "CommonTasks".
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
    public class ActivityCommonTaskViewModelBase : ViewModel {
        
        private ModelCollection<CommonTaskViewModel> _CommonTasks;

        private Signal<GetTasksCommand> _GetTasks;
        
        public ActivityCommonTaskViewModelBase (uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual ModelCollection<CommonTaskViewModel> CommonTasks {
            get {
                return _CommonTasks;
            }
            set {
                _CommonTasks = value;
            }
        }
        
        public virtual Signal<GetTasksCommand> GetTasks {
            get {
                return _GetTasks;
            }
            set {
                _GetTasks = value;
            }
        }
        
        public override void Bind() {
            base.Bind();
            // Both members are created here rather than in the constructor. The collection is
            // named "CommonTasks", which matches its serialization key.
            GetTasks = new Signal<GetTasksCommand>(this);
            _CommonTasks = new ModelCollection<CommonTaskViewModel>(this, "CommonTasks");
        }
        
        public virtual void ExecuteGetTasks() {
            GetTasks.OnNext(new GetTasksCommand());
        }
        
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            if (stream.DeepSerialize) {
                // The list is cleared before adding, so a repeated Read replaces its contents
                // instead of appending duplicates.
                CommonTasks.Clear();
                CommonTasks.AddRange(stream.DeserializeObjectArray<CommonTaskViewModel>("CommonTasks"));
            }
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            if (stream.DeepSerialize) {
                stream.SerializeArray("CommonTasks", CommonTasks);
            }
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // The command is published by name with a void parameter type, and ExecuteGetTasks
            // sends an empty GetTasksCommand through it.
            list.Add(new ViewModelCommandInfo("GetTasks", GetTasks) {
                    ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_CommonTasks, true, true, false, false));
        }

    }
}
