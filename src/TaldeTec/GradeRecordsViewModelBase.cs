namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using UnityEngine;
    using UniRx;
    
    /// <summary>
    /// The user's grade records, whether there are none, and when the grade runs out. The property
    /// objects, collections and signals are null until Bind runs.
    /// </summary>
    public class GradeRecordsViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        private uFrame.MVVM.ViewModels.P<bool> _IsEmptyProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _GradeDueDateProperty;
        
        private uFrame.MVVM.ViewModels.ModelCollection<UserGradeInfoViewModel> _UserGradeInfo;
        
        /// <summary>
        /// Null until Bind. ExecuteGetGradeRecords throws NullReferenceException if it is called
        /// earlier.
        /// </summary>
        private uFrame.MVVM.ViewModels.Signal<GetGradeRecordsCommand> _GetGradeRecords;
        
        public GradeRecordsViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual uFrame.MVVM.ViewModels.P<bool> IsEmptyProperty
        {
            get
            {
                return this._IsEmptyProperty;
            }
            set
            {
                this._IsEmptyProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> GradeDueDateProperty
        {
            get
            {
                return this._GradeDueDateProperty;
            }
            set
            {
                this._GradeDueDateProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.ModelCollection<UserGradeInfoViewModel> UserGradeInfo
        {
            get
            {
                return this._UserGradeInfo;
            }
            set
            {
                this._UserGradeInfo = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<GetGradeRecordsCommand> GetGradeRecords
        {
            get
            {
                return this._GetGradeRecords;
            }
            set
            {
                this._GetGradeRecords = value;
            }
        }
        
        /// <summary>
        /// Reads and writes go through IsEmptyProperty.Value. This accessor and GradeDueDate both
        /// need Bind to have run.
        /// </summary>
        public virtual bool IsEmpty
        {
            get
            {
                return this.IsEmptyProperty.Value;
            }
            set
            {
                this.IsEmptyProperty.Value = value;
            }
        }
        
        public virtual string GradeDueDate
        {
            get
            {
                return this.GradeDueDateProperty.Value;
            }
            set
            {
                this.GradeDueDateProperty.Value = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            // The signal is created before the property objects. Nothing here reads one from the
            // other, so the order only has to finish before first use.
            this.GetGradeRecords = new uFrame.MVVM.ViewModels.Signal<GetGradeRecordsCommand>(this);
            this._IsEmptyProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsEmpty");
            this._GradeDueDateProperty = new uFrame.MVVM.ViewModels.P<string>(this, "GradeDueDate");
            this._UserGradeInfo = new uFrame.MVVM.ViewModels.ModelCollection<UserGradeInfoViewModel>(this, "UserGradeInfo");
        }
        
        /// <summary>
        /// Pushes a new GetGradeRecordsCommand through the signal. The command is created empty,
        /// with nothing set on it here.
        /// </summary>
        public virtual void ExecuteGetGradeRecords()
        {
            this.GetGradeRecords.OnNext(new GetGradeRecordsCommand());
        }
        
        /// <summary>
        /// IsEmpty and GradeDueDate are read from every stream. The record list is read only when
        /// the stream is deep.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            this.IsEmpty = stream.DeserializeBool("IsEmpty");
            this.GradeDueDate = stream.DeserializeString("GradeDueDate");
            if (stream.DeepSerialize)
            {
                // Clearing first makes the list hold only the records that were read, without the
                // earlier ones.
                this.UserGradeInfo.Clear();
                this.UserGradeInfo.AddRange(stream.DeserializeObjectArray<UserGradeInfoViewModel>("UserGradeInfo"));
            }
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeBool("IsEmpty", this.IsEmpty);
            stream.SerializeString("GradeDueDate", this.GradeDueDate);
            // This must match the DeepSerialize check in Read. Otherwise a shallow reader would
            // meet a key it does not expect.
            if (stream.DeepSerialize)
            {
                stream.SerializeArray("UserGradeInfo", this.UserGradeInfo);
            }
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // Registered as GetGradeRecords with a void parameter type, because the command takes
            // no argument from the caller.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("GetGradeRecords", this.GetGradeRecords) {
                        ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IsEmptyProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._GradeDueDateProperty, false, false, false, false));
            // Unlike the two scalars, the record collection is registered with its first two flags
            // set.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._UserGradeInfo, true, true, false, false));
        }
    }
}
