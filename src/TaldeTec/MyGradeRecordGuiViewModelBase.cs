/*
 * Holds the paged list of grade records: the records as a ModelCollection of
 * OneGradeRecordViewModel, a record count, the current index, three flags named IsLeft, IsRight
 * and IsNull, and a parameterless GetMyGradeRecords command. Bind creates every object, and until
 * then all accessors meet null. The values are only stored and published, never checked against
 * each other, so keeping CurrentIndex, the flags and the count consistent is up to whoever sets
 * them. Read and Write always carry the five scalars but carry the record list only on deep
 * serialization.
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
    /// The user's grade records, paged: the current page, the page count and whether paging left or
    /// right is possible. The property objects, collections and signals are null until Bind runs.
    /// </summary>
    public class MyGradeRecordGuiViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        /// <summary>
        /// RecordCount is a separate value, not derived from OneGradeRecords, so it can differ from
        /// the collection's length if only one of them is updated.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<int> _RecordCountProperty;
        
        /// <summary>
        /// CurrentIndex has no range check here; for example, setting it to 7 while RecordCount is
        /// 3 stores 7 as is.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<int> _CurrentIndexProperty;
        
        private uFrame.MVVM.ViewModels.P<bool> _IsLeftProperty;
        
        private uFrame.MVVM.ViewModels.P<bool> _IsRightProperty;
        
        /// <summary>
        /// IsNull is an independent flag; nothing in this class sets it from the collection or the
        /// count.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<bool> _IsNullProperty;
        
        private uFrame.MVVM.ViewModels.ModelCollection<OneGradeRecordViewModel> _OneGradeRecords;
        
        /// <summary>
        /// Null until Bind, so ExecuteGetMyGradeRecords throws if called before it.
        /// </summary>
        private uFrame.MVVM.ViewModels.Signal<GetMyGradeRecordsCommand> _GetMyGradeRecords;
        
        public MyGradeRecordGuiViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> RecordCountProperty
        {
            get
            {
                return this._RecordCountProperty;
            }
            set
            {
                this._RecordCountProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> CurrentIndexProperty
        {
            get
            {
                return this._CurrentIndexProperty;
            }
            set
            {
                this._CurrentIndexProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<bool> IsLeftProperty
        {
            get
            {
                return this._IsLeftProperty;
            }
            set
            {
                this._IsLeftProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<bool> IsRightProperty
        {
            get
            {
                return this._IsRightProperty;
            }
            set
            {
                this._IsRightProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<bool> IsNullProperty
        {
            get
            {
                return this._IsNullProperty;
            }
            set
            {
                this._IsNullProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.ModelCollection<OneGradeRecordViewModel> OneGradeRecords
        {
            get
            {
                return this._OneGradeRecords;
            }
            set
            {
                this._OneGradeRecords = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<GetMyGradeRecordsCommand> GetMyGradeRecords
        {
            get
            {
                return this._GetMyGradeRecords;
            }
            set
            {
                this._GetMyGradeRecords = value;
            }
        }
        
        /// <summary>
        /// The plain-value properties read and write Value on their property objects. Each setter
        /// stores its value even when it is out of step with the others.
        /// </summary>
        public virtual int RecordCount
        {
            get
            {
                return this.RecordCountProperty.Value;
            }
            set
            {
                this.RecordCountProperty.Value = value;
            }
        }
        
        public virtual int CurrentIndex
        {
            get
            {
                return this.CurrentIndexProperty.Value;
            }
            set
            {
                this.CurrentIndexProperty.Value = value;
            }
        }
        
        public virtual bool IsLeft
        {
            get
            {
                return this.IsLeftProperty.Value;
            }
            set
            {
                this.IsLeftProperty.Value = value;
            }
        }
        
        public virtual bool IsRight
        {
            get
            {
                return this.IsRightProperty.Value;
            }
            set
            {
                this.IsRightProperty.Value = value;
            }
        }
        
        public virtual bool IsNull
        {
            get
            {
                return this.IsNullProperty.Value;
            }
            set
            {
                this.IsNullProperty.Value = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            // The signal is created first, through its public setter. The five property objects
            // and the collection follow, each named with the key that Read and Write use.
            this.GetMyGradeRecords = new uFrame.MVVM.ViewModels.Signal<GetMyGradeRecordsCommand>(this);
            this._RecordCountProperty = new uFrame.MVVM.ViewModels.P<int>(this, "RecordCount");
            this._CurrentIndexProperty = new uFrame.MVVM.ViewModels.P<int>(this, "CurrentIndex");
            this._IsLeftProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsLeft");
            this._IsRightProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsRight");
            this._IsNullProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsNull");
            this._OneGradeRecords = new uFrame.MVVM.ViewModels.ModelCollection<OneGradeRecordViewModel>(this, "OneGradeRecords");
        }
        
        /// <summary>
        /// Sends a new, empty GetMyGradeRecordsCommand on each call; the command carries no page
        /// index or direction.
        /// </summary>
        public virtual void ExecuteGetMyGradeRecords()
        {
            this.GetMyGradeRecords.OnNext(new GetMyGradeRecordsCommand());
        }
        
        /// <summary>
        /// Scalars are read on every call, so a shallow stream restores the paging state but leaves
        /// the current records in place.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            this.RecordCount = stream.DeserializeInt("RecordCount");
            this.CurrentIndex = stream.DeserializeInt("CurrentIndex");
            this.IsLeft = stream.DeserializeBool("IsLeft");
            this.IsRight = stream.DeserializeBool("IsRight");
            this.IsNull = stream.DeserializeBool("IsNull");
            if (stream.DeepSerialize)
            {
                // Clearing before AddRange makes the collection match the stream: a stream of two
                // records read over four leaves two.
                this.OneGradeRecords.Clear();
                this.OneGradeRecords.AddRange(stream.DeserializeObjectArray<OneGradeRecordViewModel>("OneGradeRecords"));
            }
        }
        
        /// <summary>
        /// Writes the scalars under the same keys and in the same order as Read, and writes the
        /// records only when DeepSerialize is set. A shallow round trip therefore leaves the loaded
        /// records untouched.
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("RecordCount", this.RecordCount);
            stream.SerializeInt("CurrentIndex", this.CurrentIndex);
            stream.SerializeBool("IsLeft", this.IsLeft);
            stream.SerializeBool("IsRight", this.IsRight);
            stream.SerializeBool("IsNull", this.IsNull);
            if (stream.DeepSerialize)
            {
                stream.SerializeArray("OneGradeRecords", this.OneGradeRecords);
            }
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // ParameterType is typeof(void) because GetMyGradeRecordsCommand is sent without an
            // argument.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("GetMyGradeRecords", this.GetMyGradeRecords) {
                        ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._RecordCountProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._CurrentIndexProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IsLeftProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IsRightProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IsNullProperty, false, false, false, false));
            // Only the collection is registered with the first two flags true; the five scalars
            // pass all false.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._OneGradeRecords, true, true, false, false));
        }
    }
}
