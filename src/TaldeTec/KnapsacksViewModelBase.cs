/*
 * Holds the state of a view model for a list of figure items: several summary values kept as
 * strings, two flags, and three commands that each carry an int. Bind must run first, because it
 * creates the P instances, the signals and the FigureItems collection. Every plain property,
 * Execute method, Read and Write goes through those objects. Read and Write move the scalar values
 * under fixed keys equal to the property names, and move FigureItems only when the stream asks for
 * deep serialization. FillCommands and FillProperties report the same signals and fields to the
 * base class.
 */
using System;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel.Serialization;
namespace TaldeTec
{
        
    /// <summary>
    /// Generated ViewModel Base class for KnapsacksViewModel, direct edits to this file will be overwritten, 
    /// instead you should edit the KnapsacksViewModel to customize your viewmodel.
    /// </summary>
    public class KnapsacksViewModelBase : ViewModel
    {
        /// <summary>
        /// These backing fields stay null until Bind assigns them. Until then the matching plain
        /// properties, such as AllSum, fail on access because their getters dereference these
        /// fields.
        /// </summary>
        private P<String> _AllSumProperty;
        private P<String> _BuildSumProperty;
        private P<Boolean> _IsCheckProperty;
        private P<String> _ObjectSumProperty;
        private P<String> _WharfSumProperty;
        private P<Boolean> _IsRefreshProperty;
        private P<String> _LaneSumProperty;
        /// <summary>
        /// The collection is created in Bind with the key FigureItems, which is the same key Read
        /// and Write use when deep serialization is on.
        /// </summary>
        private ModelCollection<FigureItemViewModel> _FigureItems;
        private Signal<GetKnapsacksCommand> _GetKnapsacks;
        private Signal<FigureCheckCommand> _FigureCheck;
        private Signal<ChangeFiguresCommand> _ChangeFigures;
        /// <summary>
        /// The constructor only hands the aggregator to the base class, so no property, collection
        /// or signal exists until Bind runs.
        /// </summary>
        public KnapsacksViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        /// <summary>
        /// The setter replaces the field itself, and FillProperties reads that same field, so a
        /// wrapper assigned here is also the one later registered and the one AllSum reads from.
        /// </summary>
        public virtual P<String> AllSumProperty
        {
            get
            {
                return _AllSumProperty;
            }
            set
            {
                _AllSumProperty = value;
            }
        }
        public virtual P<String> BuildSumProperty
        {
            get
            {
                return _BuildSumProperty;
            }
            set
            {
                _BuildSumProperty = value;
            }
        }
        public virtual P<Boolean> IsCheckProperty
        {
            get
            {
                return _IsCheckProperty;
            }
            set
            {
                _IsCheckProperty = value;
            }
        }
        public virtual P<String> ObjectSumProperty
        {
            get
            {
                return _ObjectSumProperty;
            }
            set
            {
                _ObjectSumProperty = value;
            }
        }
        public virtual P<String> WharfSumProperty
        {
            get
            {
                return _WharfSumProperty;
            }
            set
            {
                _WharfSumProperty = value;
            }
        }
        public virtual P<Boolean> IsRefreshProperty
        {
            get
            {
                return _IsRefreshProperty;
            }
            set
            {
                _IsRefreshProperty = value;
            }
        }
        public virtual P<String> LaneSumProperty
        {
            get
            {
                return _LaneSumProperty;
            }
            set
            {
                _LaneSumProperty = value;
            }
        }
        
        /// <summary>
        /// 费用
        /// </summary>
        public virtual System.String AllSum
        {
            // Reads and writes go straight through AllSumProperty.Value, so the string lives only
            // in the P instance and never in a field of this class.
            get
            {
                return AllSumProperty.Value;
            }
            set
            {
                AllSumProperty.Value = value;
            }
        }
        
        /// <summary>
        /// 栋数
        /// </summary>
        public virtual System.String BuildSum
        {
            get
            {
                return BuildSumProperty.Value;
            }
            set
            {
                BuildSumProperty.Value = value;
            }
        }
        
        /// <summary>
        /// 是否已选
        /// </summary>
        public virtual System.Boolean IsCheck
        {
            // IsCheck is one of only two Boolean values here, which is why Read and Write use the
            // bool calls for it and for IsRefresh.
            get
            {
                return IsCheckProperty.Value;
            }
            set
            {
                IsCheckProperty.Value = value;
            }
        }
        
        /// <summary>
        /// 个数
        /// </summary>
        public virtual System.String ObjectSum
        {
            get
            {
                return ObjectSumProperty.Value;
            }
            set
            {
                ObjectSumProperty.Value = value;
            }
        }
        
        /// <summary>
        /// 栈道数
        /// </summary>
        public virtual System.String WharfSum
        {
            get
            {
                return WharfSumProperty.Value;
            }
            set
            {
                WharfSumProperty.Value = value;
            }
        }
        
        /// <summary>
        /// 刷新总价
        /// </summary>
        public virtual System.Boolean IsRefresh
        {
            get
            {
                return IsRefreshProperty.Value;
            }
            set
            {
                IsRefreshProperty.Value = value;
            }
        }
        
        /// <summary>
        /// 长度
        /// </summary>
        public virtual System.String LaneSum
        {
            get
            {
                return LaneSumProperty.Value;
            }
            set
            {
                LaneSumProperty.Value = value;
            }
        }
        
        /// <summary>
        /// 集合
        /// </summary>
        public virtual ModelCollection<FigureItemViewModel> FigureItems
        {
            // Unlike the scalar values, the collection is exposed directly with no Value layer.
            // Read clears and refills this same instance rather than assigning a new one.
            get
            {
                return _FigureItems;
            }
            set
            {
                _FigureItems = value;
            }
        }
        
        /// <summary>
        /// 获取小型设施
        /// </summary>
        public virtual Signal<GetKnapsacksCommand> GetKnapsacks
        {
            // Assigned in Bind; ExecuteGetKnapsacks pushes its commands through whatever signal
            // this property currently holds.
            get
            {
                return _GetKnapsacks;
            }
            set
            {
                _GetKnapsacks = value;
            }
        }
        
        /// <summary>
        /// 小型设施 选择
        /// </summary>
        public virtual Signal<FigureCheckCommand> FigureCheck
        {
            get
            {
                return _FigureCheck;
            }
            set
            {
                _FigureCheck = value;
            }
        }
        
        /// <summary>
        /// 更换场景小型设施
        /// </summary>
        public virtual Signal<ChangeFiguresCommand> ChangeFigures
        {
            get
            {
                return _ChangeFigures;
            }
            set
            {
                _ChangeFigures = value;
            }
        }
        /// <summary>
        /// Signals are created before the property wrappers. Each name passed to a P or to the
        /// collection equals the key used for that value in Read and Write, so a rename should
        /// change both places together.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            GetKnapsacks = new Signal<GetKnapsacksCommand>(this);
            FigureCheck = new Signal<FigureCheckCommand>(this);
            ChangeFigures = new Signal<ChangeFiguresCommand>(this);
            _AllSumProperty = new P<String>(this, "AllSum");
            _BuildSumProperty = new P<String>(this, "BuildSum");
            _IsCheckProperty = new P<Boolean>(this, "IsCheck");
            _ObjectSumProperty = new P<String>(this, "ObjectSum");
            _WharfSumProperty = new P<String>(this, "WharfSum");
            _IsRefreshProperty = new P<Boolean>(this, "IsRefresh");
            _LaneSumProperty = new P<String>(this, "LaneSum");
            _FigureItems = new ModelCollection<FigureItemViewModel>(this, "FigureItems");
        }
        /// <summary>
        /// Each call builds a new command carrying the int and pushes it with OnNext. For example,
        /// ExecuteGetKnapsacks(2) sends a GetKnapsacksCommand whose Argument is 2.
        /// </summary>
        public virtual void ExecuteGetKnapsacks(int argument)
        {
            GetKnapsacks.OnNext( new GetKnapsacksCommand(){Argument = argument});
        }
        
        /// <summary>
        /// Same pattern as ExecuteGetKnapsacks: ExecuteFigureCheck(5) sends a FigureCheckCommand
        /// with Argument 5 through the FigureCheck signal.
        /// </summary>
        public virtual void ExecuteFigureCheck(int argument)
        {
            FigureCheck.OnNext( new FigureCheckCommand(){Argument = argument});
        }
        
        /// <summary>
        /// Same pattern again, through ChangeFigures; this needs Bind to have created the signal
        /// first.
        /// </summary>
        public virtual void ExecuteChangeFigures(int argument)
        {
            ChangeFigures.OnNext( new ChangeFiguresCommand(){Argument = argument});
        }
        /// <summary>
        /// Values are read under the same keys and in the same order that Write uses. They are
        /// assigned through the public properties, so they land in the P instances made by Bind.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            AllSum = stream.DeserializeString("AllSum");
            BuildSum = stream.DeserializeString("BuildSum");
            IsCheck = stream.DeserializeBool("IsCheck");
            ObjectSum = stream.DeserializeString("ObjectSum");
            WharfSum = stream.DeserializeString("WharfSum");
            IsRefresh = stream.DeserializeBool("IsRefresh");
            LaneSum = stream.DeserializeString("LaneSum");
            // On a shallow stream the existing FigureItems are left untouched. On a deep one the
            // collection is emptied first, so the deserialized items replace the old ones instead
            // of being appended.
            if (stream.DeepSerialize)
            {
                FigureItems.Clear();
                FigureItems.AddRange(stream.DeserializeObjectArray<FigureItemViewModel>("FigureItems"));
            }
        }
        /// <summary>
        /// Writes the seven scalar values in the order Read expects them, after the base class has
        /// written its own data.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("AllSum", AllSum);
            stream.SerializeString("BuildSum", BuildSum);
            stream.SerializeBool("IsCheck", IsCheck);
            stream.SerializeString("ObjectSum", ObjectSum);
            stream.SerializeString("WharfSum", WharfSum);
            stream.SerializeBool("IsRefresh", IsRefresh);
            stream.SerializeString("LaneSum", LaneSum);
            // Items are written only on deep serialization, matching the check in Read, so both
            // sides agree on whether the FigureItems key is present.
            if (stream.DeepSerialize)
            {
                stream.SerializeArray<FigureItemViewModel>("FigureItems", FigureItems);
            }
        }
        /// <summary>
        /// ParameterType is Int32 for all three commands, matching the int argument each Execute
        /// method takes.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("GetKnapsacks", GetKnapsacks){ ParameterType=typeof(System.Int32)});
            list.Add(new ViewModelCommandInfo("FigureCheck", FigureCheck){ ParameterType=typeof(System.Int32)});
            list.Add(new ViewModelCommandInfo("ChangeFigures", ChangeFigures){ ParameterType=typeof(System.Int32)});
        }
        /// <summary>
        /// The seven scalar wrappers are registered with all four flags false, while FigureItems is
        /// the only entry with the first two flags true. The private fields are passed directly, so
        /// this needs Bind to have run or the entries would hold null.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._AllSumProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._BuildSumProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsCheckProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._ObjectSumProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._WharfSumProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsRefreshProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._LaneSumProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._FigureItems, true, true, false, false));
        }
    }
}
