/*
 * Carries the grade screen's state, a grade string and an integer status, plus two parameterless
 * commands, GetChangeItems and GetRecords. Bind creates the two signals and both property objects.
 * The Execute methods publish a fresh command object on the matching signal, and the handler
 * attached to that signal does the work. Read and Write copy only the grade and the status, never
 * the signals. FillCommands and FillProperties register the commands and properties with the
 * framework.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using UnityEngine;
    using UniRx;
    
    /// <summary>
    /// The user's grade and the state of the grade screen. The property objects, collections and
    /// signals are null until Bind runs.
    /// </summary>
    public class MyGradeGuiViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        private uFrame.MVVM.ViewModels.P<string> _MyGradeProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _StatusProperty;
        
        /// <summary>
        /// Signals are null until Bind, like the property fields, so ExecuteGetChangeItems and
        /// ExecuteGetRecords throw if called earlier.
        /// </summary>
        private uFrame.MVVM.ViewModels.Signal<GetChangeItemsCommand> _GetChangeItems;
        
        private uFrame.MVVM.ViewModels.Signal<GetRecordsCommand> _GetRecords;
        
        public MyGradeGuiViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> MyGradeProperty
        {
            get
            {
                return this._MyGradeProperty;
            }
            set
            {
                this._MyGradeProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> StatusProperty
        {
            get
            {
                return this._StatusProperty;
            }
            set
            {
                this._StatusProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<GetChangeItemsCommand> GetChangeItems
        {
            get
            {
                return this._GetChangeItems;
            }
            set
            {
                this._GetChangeItems = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<GetRecordsCommand> GetRecords
        {
            get
            {
                return this._GetRecords;
            }
            set
            {
                this._GetRecords = value;
            }
        }
        
        public virtual string MyGrade
        {
            get
            {
                return this.MyGradeProperty.Value;
            }
            set
            {
                this.MyGradeProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Status is a bare int with no range enforced here; Read accepts whatever integer the
        /// stream holds.
        /// </summary>
        public virtual int Status
        {
            get
            {
                return this.StatusProperty.Value;
            }
            set
            {
                this.StatusProperty.Value = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            // Signals are created before the properties. The signals are assigned through their
            // public setters, while the properties go straight to their fields.
            this.GetChangeItems = new uFrame.MVVM.ViewModels.Signal<GetChangeItemsCommand>(this);
            this.GetRecords = new uFrame.MVVM.ViewModels.Signal<GetRecordsCommand>(this);
            this._MyGradeProperty = new uFrame.MVVM.ViewModels.P<string>(this, "MyGrade");
            this._StatusProperty = new uFrame.MVVM.ViewModels.P<int>(this, "Status");
        }
        
        /// <summary>
        /// Each call sends a new, empty GetChangeItemsCommand; nothing is cached, so two calls send
        /// two separate commands.
        /// </summary>
        public virtual void ExecuteGetChangeItems()
        {
            this.GetChangeItems.OnNext(new GetChangeItemsCommand());
        }
        
        /// <summary>
        /// Same pattern as ExecuteGetChangeItems, for GetRecordsCommand.
        /// </summary>
        public virtual void ExecuteGetRecords()
        {
            this.GetRecords.OnNext(new GetRecordsCommand());
        }
        
        /// <summary>
        /// No DeepSerialize check is needed because this view model holds no collections. Both
        /// values go through the setters, so Bind must have run first.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            this.MyGrade = stream.DeserializeString("MyGrade");
            this.Status = stream.DeserializeInt("Status");
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("MyGrade", this.MyGrade);
            stream.SerializeInt("Status", this.Status);
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // ParameterType is typeof(void) because neither command carries an argument; the
            // Execute methods build their commands with no data.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("GetChangeItems", this.GetChangeItems) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("GetRecords", this.GetRecords) {
                        ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Both properties are plain values, so every flag is false.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._MyGradeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._StatusProperty, false, false, false, false));
        }
    }
}
