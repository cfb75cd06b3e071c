/*
 * Keeps the state of a view model for a list of figure items tied to a set meal id, with two
 * flags. It exposes one command with no argument and one that carries an int. Bind creates the P
 * instances, both signals and the FigureItems collection, and every plain property, Execute
 * method, Read and Write depends on them. Read and Write carry the three scalar values under keys
 * equal to the property names and carry FigureItems only on deep serialization. FillCommands and
 * FillProperties report the same members to the base class.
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
    /// Generated ViewModel Base class for PathKnapsacksViewModel, direct edits to this file will be overwritten, 
    /// instead you should edit the PathKnapsacksViewModel to customize your viewmodel.
    /// </summary>
    public class PathKnapsacksViewModelBase : ViewModel
    {
        /// <summary>
        /// These fields stay null until Bind runs, so IsRefreshView, SetMealId and RefreshSetMeal
        /// can only be read or set after it.
        /// </summary>
        private P<Boolean> _IsRefreshViewProperty;
        /// <summary>
        /// SetMealId is the one Int32 value in this view model, so it uses DeserializeInt and
        /// SerializeInt while the two flags use the bool calls.
        /// </summary>
        private P<Int32> _SetMealIdProperty;
        private P<Boolean> _RefreshSetMealProperty;
        /// <summary>
        /// Created in Bind under the key FigureItems; Read refills this same instance on deep
        /// streams.
        /// </summary>
        private ModelCollection<FigureItemViewModel> _FigureItems;
        private Signal<GetFiguresCommand> _GetFigures;
        private Signal<PathFigureCheckCommand> _PathFigureCheck;
        /// <summary>
        /// Only forwards the aggregator; all state is created later in Bind.
        /// </summary>
        public PathKnapsacksViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        public virtual P<Boolean> IsRefreshViewProperty
        {
            get
            {
                return _IsRefreshViewProperty;
            }
            set
            {
                _IsRefreshViewProperty = value;
            }
        }
        public virtual P<Int32> SetMealIdProperty
        {
            get
            {
                return _SetMealIdProperty;
            }
            set
            {
                _SetMealIdProperty = value;
            }
        }
        public virtual P<Boolean> RefreshSetMealProperty
        {
            get
            {
                return _RefreshSetMealProperty;
            }
            set
            {
                _RefreshSetMealProperty = value;
            }
        }
        
        /// <summary>
        /// 设置项是否存在（活动旁的小型设施）
        /// </summary>
        public virtual System.Boolean IsRefreshView
        {
            get
            {
                return IsRefreshViewProperty.Value;
            }
            set
            {
                IsRefreshViewProperty.Value = value;
            }
        }
        
        /// <summary>
        /// 套餐id
        /// </summary>
        public virtual System.Int32 SetMealId
        {
            // Backed only by SetMealIdProperty.Value, with no separate field.
            get
            {
                return SetMealIdProperty.Value;
            }
            set
            {
                SetMealIdProperty.Value = value;
            }
        }
        
        /// <summary>
        /// 是否刷新 （切换套餐）
        /// </summary>
        public virtual System.Boolean RefreshSetMeal
        {
            get
            {
                return RefreshSetMealProperty.Value;
            }
            set
            {
                RefreshSetMealProperty.Value = value;
            }
        }
        
        /// <summary>
        /// 集合
        /// </summary>
        public virtual ModelCollection<FigureItemViewModel> FigureItems
        {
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
        /// 获取小场景设施列表
        /// </summary>
        public virtual Signal<GetFiguresCommand> GetFigures
        {
            get
            {
                return _GetFigures;
            }
            set
            {
                _GetFigures = value;
            }
        }
        
        /// <summary>
        /// 场景小型设施 选择
        /// </summary>
        public virtual Signal<PathFigureCheckCommand> PathFigureCheck
        {
            get
            {
                return _PathFigureCheck;
            }
            set
            {
                _PathFigureCheck = value;
            }
        }
        /// <summary>
        /// The names given to each P and to the collection match the keys in Read and Write, so a
        /// rename should change both together.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            GetFigures = new Signal<GetFiguresCommand>(this);
            PathFigureCheck = new Signal<PathFigureCheckCommand>(this);
            _IsRefreshViewProperty = new P<Boolean>(this, "IsRefreshView");
            _SetMealIdProperty = new P<Int32>(this, "SetMealId");
            _RefreshSetMealProperty = new P<Boolean>(this, "RefreshSetMeal");
            _FigureItems = new ModelCollection<FigureItemViewModel>(this, "FigureItems");
        }
        /// <summary>
        /// Unlike ExecutePathFigureCheck, this takes no argument and sends a fresh
        /// GetFiguresCommand with no fields set.
        /// </summary>
        public virtual void ExecuteGetFigures()
        {
            GetFigures.OnNext( new GetFiguresCommand());
        }
        
        /// <summary>
        /// For example, ExecutePathFigureCheck(4) sends a PathFigureCheckCommand with Argument 4
        /// through PathFigureCheck.
        /// </summary>
        public virtual void ExecutePathFigureCheck(int argument)
        {
            PathFigureCheck.OnNext( new PathFigureCheckCommand(){Argument = argument});
        }
        /// <summary>
        /// Reads the three scalar values in the same order Write stores them, assigning through the
        /// public properties so the values land in the P instances made by Bind.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            IsRefreshView = stream.DeserializeBool("IsRefreshView");
            SetMealId = stream.DeserializeInt("SetMealId");
            RefreshSetMeal = stream.DeserializeBool("RefreshSetMeal");
            // A shallow read keeps the current items. A deep read clears them first, so the stored
            // items replace rather than add to the old list.
            if (stream.DeepSerialize)
            {
                FigureItems.Clear();
                FigureItems.AddRange(stream.DeserializeObjectArray<FigureItemViewModel>("FigureItems"));
            }
        }
        /// <summary>
        /// Writes the flags and id after the base data, in the order Read expects.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeBool("IsRefreshView", IsRefreshView);
            stream.SerializeInt("SetMealId", SetMealId);
            stream.SerializeBool("RefreshSetMeal", RefreshSetMeal);
            // Guarded the same way as Read, so the FigureItems key is present only in deep
            // streams.
            if (stream.DeepSerialize)
            {
                stream.SerializeArray<FigureItemViewModel>("FigureItems", FigureItems);
            }
        }
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // GetFigures is registered with ParameterType void, matching ExecuteGetFigures, which
            // takes no argument, while PathFigureCheck takes Int32.
            list.Add(new ViewModelCommandInfo("GetFigures", GetFigures){ ParameterType=typeof(void)});
            list.Add(new ViewModelCommandInfo("PathFigureCheck", PathFigureCheck){ ParameterType=typeof(System.Int32)});
        }
        /// <summary>
        /// The three scalar wrappers get all four flags false, and FigureItems is the only entry
        /// with the first two true. The private fields are passed, so this needs Bind to have run
        /// first.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._IsRefreshViewProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._SetMealIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._RefreshSetMealProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._FigureItems, true, true, false, false));
        }
    }
}
