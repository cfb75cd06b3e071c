/*
 * Holds the state of one common-task entry as seven observable P properties, each paired with a
 * plain-value accessor, and serializes them under fixed keys. Bind creates the P instances. Until
 * Bind has run, the value accessors, Read and FillProperties all reach null backing fields. Read
 * and Write use the same seven keys, which is what lets a saved entry be restored.
 */
namespace TaldeTec {
    using System.Collections.Generic;
    using UnityEngine;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Views;
    using uFrame.Kernel.Serialization;
    
    
    public class CommonTaskViewModelBase : ViewModel {
        
        /// <summary>
        /// These backing fields are null until Bind creates them.
        /// </summary>
        private P<float> _ScheduleProperty;
        
        private P<int> _GradeTaskIdProperty;
        
        private P<string> _CurrentValueProperty;
        
        private P<string> _TargetValueProperty;
        
        private P<string> _TaskNameProperty;
        
        private P<string> _GradeValueProperty;
        
        private P<int> _StatusProperty;
        
        public CommonTaskViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// Assigning here replaces the whole P instance, not its value; use Schedule to change the
        /// value. The other property accessors below work the same way.
        /// </summary>
        public virtual P<float> ScheduleProperty {
            get {
                return this._ScheduleProperty;
            }
            set {
                this._ScheduleProperty = value;
            }
        }
        
        public virtual P<int> GradeTaskIdProperty {
            get {
                return this._GradeTaskIdProperty;
            }
            set {
                this._GradeTaskIdProperty = value;
            }
        }
        
        public virtual P<string> CurrentValueProperty {
            get {
                return this._CurrentValueProperty;
            }
            set {
                this._CurrentValueProperty = value;
            }
        }
        
        public virtual P<string> TargetValueProperty {
            get {
                return this._TargetValueProperty;
            }
            set {
                this._TargetValueProperty = value;
            }
        }
        
        public virtual P<string> TaskNameProperty {
            get {
                return this._TaskNameProperty;
            }
            set {
                this._TaskNameProperty = value;
            }
        }
        
        public virtual P<string> GradeValueProperty {
            get {
                return this._GradeValueProperty;
            }
            set {
                this._GradeValueProperty = value;
            }
        }
        
        public virtual P<int> StatusProperty {
            get {
                return this._StatusProperty;
            }
            set {
                this._StatusProperty = value;
            }
        }
        
        /// <summary>
        /// Reads and writes go through the P instance, so this throws a null reference before Bind;
        /// the other value accessors below work the same way.
        /// </summary>
        public virtual float Schedule {
            get {
                return this.ScheduleProperty.@Value;
            }
            set {
                this.ScheduleProperty.@Value = value;
            }
        }
        
        public virtual int GradeTaskId {
            get {
                return this.GradeTaskIdProperty.@Value;
            }
            set {
                this.GradeTaskIdProperty.@Value = value;
            }
        }
        
        public virtual string CurrentValue {
            get {
                return this.CurrentValueProperty.@Value;
            }
            set {
                this.CurrentValueProperty.@Value = value;
            }
        }
        
        public virtual string TargetValue {
            get {
                return this.TargetValueProperty.@Value;
            }
            set {
                this.TargetValueProperty.@Value = value;
            }
        }
        
        public virtual string TaskName {
            get {
                return this.TaskNameProperty.@Value;
            }
            set {
                this.TaskNameProperty.@Value = value;
            }
        }
        
        public virtual string GradeValue {
            get {
                return this.GradeValueProperty.@Value;
            }
            set {
                this.GradeValueProperty.@Value = value;
            }
        }
        
        public virtual int Status {
            get {
                return this.StatusProperty.@Value;
            }
            set {
                this.StatusProperty.@Value = value;
            }
        }
        
        public override void Bind() {
            base.Bind();
            // Each property is created with this model as its owner and a name that matches its
            // Read and Write key.
            this._ScheduleProperty = new P<float>(this, "Schedule");
            this._GradeTaskIdProperty = new P<int>(this, "GradeTaskId");
            this._CurrentValueProperty = new P<string>(this, "CurrentValue");
            this._TargetValueProperty = new P<string>(this, "TargetValue");
            this._TaskNameProperty = new P<string>(this, "TaskName");
            this._GradeValueProperty = new P<string>(this, "GradeValue");
            this._StatusProperty = new P<int>(this, "Status");
        }
        
        public override void Read(ISerializerStream stream) {
            // The base state is read first and the seven fields after it, in the same order Write
            // uses.
            base.Read(stream);
            // The values are assigned through the value setters, so the P instances from Bind must
            // already exist.
            this.Schedule = stream.DeserializeFloat("Schedule");
            this.GradeTaskId = stream.DeserializeInt("GradeTaskId");
            this.CurrentValue = stream.DeserializeString("CurrentValue");
            this.TargetValue = stream.DeserializeString("TargetValue");
            this.TaskName = stream.DeserializeString("TaskName");
            this.GradeValue = stream.DeserializeString("GradeValue");
            this.Status = stream.DeserializeInt("Status");
        }
        
        public override void Write(ISerializerStream stream) {
            // Any change to these keys must be made in Read too, or saved entries will not
            // restore.
            base.Write(stream);
            stream.SerializeFloat("Schedule", this.Schedule);
            stream.SerializeInt("GradeTaskId", this.GradeTaskId);
            stream.SerializeString("CurrentValue", this.CurrentValue);
            stream.SerializeString("TargetValue", this.TargetValue);
            stream.SerializeString("TaskName", this.TaskName);
            stream.SerializeString("GradeValue", this.GradeValue);
            stream.SerializeInt("Status", this.Status);
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            // This model declares no commands of its own.
            base.FillCommands(list);
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // Each of the seven properties is registered with all four flags false; the list is
            // built from the P fields, so Bind must run first.
            list.Add(new ViewModelPropertyInfo(this._ScheduleProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GradeTaskIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CurrentValueProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._TargetValueProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._TaskNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GradeValueProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._StatusProperty, false, false, false, false));
        }
    }
}
