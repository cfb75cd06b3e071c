using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    /// <summary>
    /// A view model representing the state for the CollectExchange.
    /// </summary>
    public class CollectExchangeViewModelBase : ViewModel
    {
        private P<int> _RouteIdProperty;

        private P<string> _RouteNameProperty;

        private P<bool> _IsRefreshViewProperty;

        private ModelCollection<CollectItemViewModel> _CollectItems;

        private Signal<RefreshDataCommand> _RefreshData;

        private Signal<ExChangeItemCommand> _ExChangeItem;

        public CollectExchangeViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        /// <summary>
        /// Backing field for property RouteId.
        /// </summary>
        public virtual P<int> RouteIdProperty
        {
            get
            {
                return _RouteIdProperty;
            }
            set
            {
                _RouteIdProperty = value;
            }
        }
        /// <summary>
        /// Backing field for property RouteName.
        /// </summary>
        public virtual P<string> RouteNameProperty
        {
            get
            {
                return _RouteNameProperty;
            }
            set
            {
                _RouteNameProperty = value;
            }
        }
        /// <summary>
        /// Backing field for property IsRefreshView.
        /// </summary>
        public virtual P<bool> IsRefreshViewProperty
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
        public virtual int RouteId
        {
            get
            {
                return this.RouteIdProperty.Value;
            }
            set
            {
                this.RouteIdProperty.Value = value;
            }
        }
        public virtual string RouteName
        {
            get
            {
                return this.RouteNameProperty.Value;
            }
            set
            {
                this.RouteNameProperty.Value = value;
            }
        }
        public virtual bool IsRefreshView
        {
            get
            {
                return this.IsRefreshViewProperty.Value;
            }
            set
            {
                this.IsRefreshViewProperty.Value = value;
            }
        }
        public virtual ModelCollection<CollectItemViewModel> CollectItems
        {
            get
            {
                return _CollectItems;
            }
            set
            {
                _CollectItems = value;
            }
        }
        /// <summary>
        /// Command for RefreshData.
        /// </summary>
        public virtual Signal<RefreshDataCommand> RefreshData
        {
            get
            {
                return _RefreshData;
            }
            set
            {
                _RefreshData = value;
            }
        }
        /// <summary>
        /// Command for ExChangeItem.
        /// </summary>
        public virtual Signal<ExChangeItemCommand> ExChangeItem
        {
            get
            {
                return _ExChangeItem;
            }
            set
            {
                _ExChangeItem = value;
            }
        }
        public override void Bind()
        {
            base.Bind();
            // Bind creates the signals and the P wrappers. Until Bind has run, the plain accessors
            // such as RouteId dereference a null property and throw.
            this.RefreshData = new Signal<RefreshDataCommand>(this);
            this.ExChangeItem = new Signal<ExChangeItemCommand>(this);
            this._RouteIdProperty = new P<int>(this, "RouteId");
            this._RouteNameProperty = new P<string>(this, "RouteName");
            this._IsRefreshViewProperty = new P<bool>(this, "IsRefreshView");
            this._CollectItems = new ModelCollection<CollectItemViewModel>(this, "CollectItems");
        }
        /// <summary>
        /// Method for executing RefreshData.
        /// </summary>
        public virtual void ExecuteRefreshData(bool argument)
        {
            // Each call publishes a new command object on the signal. Subscribers see the
            // argument, not any shared state.
            RefreshData.OnNext(new RefreshDataCommand() { Argument = argument });
        }
        /// <summary>
        /// Method for executing ExChangeItem.
        /// </summary>
        public virtual void ExecuteExChangeItem(int argument)
        {
            ExChangeItem.OnNext(new ExChangeItemCommand() { Argument = argument });
        }
        /// <summary>
        /// Fields are read by name in the order Write emits them. A rename on one side only breaks
        /// restore.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            this.RouteId = stream.DeserializeInt("RouteId");
            this.RouteName = stream.DeserializeString("RouteName");
            this.IsRefreshView = stream.DeserializeBool("IsRefreshView");
            // Collection contents are restored only on a deep read. On a shallow read CollectItems
            // keeps whatever it already holds.
            if ((stream.DeepSerialize == true))
            {
                // Cleared before AddRange so a repeated deep read replaces the list instead of
                // appending duplicates.
                this.CollectItems.Clear();
                this.CollectItems.AddRange(stream.DeserializeObjectArray<CollectItemViewModel>("CollectItems"));
            }
        }
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("RouteId", this.RouteId);
            stream.SerializeString("RouteName", this.RouteName);
            stream.SerializeBool("IsRefreshView", this.IsRefreshView);
            // Must stay in step with Read: CollectItems is written only when DeepSerialize is set,
            // and Read reads it only then.
            if ((stream.DeepSerialize == true))
            {
                stream.SerializeArray<CollectItemViewModel>("CollectItems", this.CollectItems);
            }
        }
        /// <summary>
        /// This function is used to let the uFrame know what commands this viewmodel has.
        /// </summary>
        /// <param name="list">The list must must be filled out to contain all of the commands on this viewmodel and the associated event with them.</param>
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // ParameterType has to match the argument type of ExecuteRefreshData, bool, for the
            // command to be invoked with the right value.
            list.Add(new ViewModelCommandInfo("RefreshData", RefreshData) { ParameterType = typeof(bool)});
            list.Add(new ViewModelCommandInfo("ExChangeItem", ExChangeItem) { ParameterType = typeof(int)});
        }
        /// <summary>
        /// This function is used to let the uFrame know what properties this view model has so that it can be re-constructed on the client.
        /// </summary>
        /// <param name="list">The list must must be filled out to contain all of the properties on this viewmodel and the associated event with them.</param>
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_RouteIdProperty,false,false,false,false));
            list.Add(new ViewModelPropertyInfo(_RouteNameProperty,false,false,false,false));
            list.Add(new ViewModelPropertyInfo(_IsRefreshViewProperty,false,false,false,false));
            // The collection is registered with its two flags set to true, unlike the scalar
            // properties.
            list.Add(new ViewModelPropertyInfo(_CollectItems,true,true,false,false));
        }
    }
}
namespace TaldeTec
{
    public class CollectExchangeViewModel : CollectExchangeViewModelBase
    {
        public CollectExchangeViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
