using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    /// <summary>
    /// A view model representing the state for the CollectItemDetail.
    /// </summary>
    public class CollectItemDetailViewModelBase : ViewModel
    {
        private P<int> _ItemIdProperty;

        private P<string> _ItemIconProperty;

        private P<string> _ItemIntroProperty;

        private P<string> _ItemNameProperty;

        private Signal<RefreshItemCommand> _RefreshItem;

        public CollectItemDetailViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        /// <summary>
        /// Backing field for property ItemId.
        /// </summary>
        public virtual P<int> ItemIdProperty
        {
            get
            {
                return _ItemIdProperty;
            }
            set
            {
                _ItemIdProperty = value;
            }
        }
        /// <summary>
        /// Backing field for property ItemIcon.
        /// </summary>
        public virtual P<string> ItemIconProperty
        {
            get
            {
                return _ItemIconProperty;
            }
            set
            {
                _ItemIconProperty = value;
            }
        }
        /// <summary>
        /// Backing field for property ItemIntro.
        /// </summary>
        public virtual P<string> ItemIntroProperty
        {
            get
            {
                return _ItemIntroProperty;
            }
            set
            {
                _ItemIntroProperty = value;
            }
        }
        /// <summary>
        /// Backing field for property ItemName.
        /// </summary>
        public virtual P<string> ItemNameProperty
        {
            get
            {
                return _ItemNameProperty;
            }
            set
            {
                _ItemNameProperty = value;
            }
        }
        public virtual int ItemId
        {
            get
            {
                return this.ItemIdProperty.Value;
            }
            set
            {
                this.ItemIdProperty.Value = value;
            }
        }
        public virtual string ItemIcon
        {
            get
            {
                return this.ItemIconProperty.Value;
            }
            set
            {
                this.ItemIconProperty.Value = value;
            }
        }
        public virtual string ItemIntro
        {
            get
            {
                return this.ItemIntroProperty.Value;
            }
            set
            {
                this.ItemIntroProperty.Value = value;
            }
        }
        public virtual string ItemName
        {
            get
            {
                return this.ItemNameProperty.Value;
            }
            set
            {
                this.ItemNameProperty.Value = value;
            }
        }
        /// <summary>
        /// Command for RefreshItem.
        /// </summary>
        public virtual Signal<RefreshItemCommand> RefreshItem
        {
            get
            {
                return _RefreshItem;
            }
            set
            {
                _RefreshItem = value;
            }
        }
        public override void Bind()
        {
            base.Bind();
            // Every field used by the accessors and by FillProperties is created here. A new
            // property must be added here too, or its wrapper stays null.
            this.RefreshItem = new Signal<RefreshItemCommand>(this);
            this._ItemIdProperty = new P<int>(this, "ItemId");
            this._ItemIconProperty = new P<string>(this, "ItemIcon");
            this._ItemIntroProperty = new P<string>(this, "ItemIntro");
            this._ItemNameProperty = new P<string>(this, "ItemName");
        }
        /// <summary>
        /// Method for executing RefreshItem.
        /// </summary>
        public virtual void ExecuteRefreshItem(int argument)
        {
            // The int argument is forwarded as is. This code does no range check on the item id.
            RefreshItem.OnNext(new RefreshItemCommand() { Argument = argument });
        }
        /// <summary>
        /// Read keys must match the names used in Write, such as "ItemId"; a mismatch leaves the
        /// property at the stream's default.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            this.ItemId = stream.DeserializeInt("ItemId");
            this.ItemIcon = stream.DeserializeString("ItemIcon");
            this.ItemIntro = stream.DeserializeString("ItemIntro");
            this.ItemName = stream.DeserializeString("ItemName");
        }
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("ItemId", this.ItemId);
            stream.SerializeString("ItemIcon", this.ItemIcon);
            stream.SerializeString("ItemIntro", this.ItemIntro);
            stream.SerializeString("ItemName", this.ItemName);
        }
        /// <summary>
        /// This function is used to let the uFrame know what commands this viewmodel has.
        /// </summary>
        /// <param name="list">The list must must be filled out to contain all of the commands on this viewmodel and the associated event with them.</param>
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // The declared int parameter type must agree with ExecuteRefreshItem's argument.
            list.Add(new ViewModelCommandInfo("RefreshItem", RefreshItem) { ParameterType = typeof(int)});
        }
        /// <summary>
        /// This function is used to let the uFrame know what properties this view model has so that it can be re-constructed on the client.
        /// </summary>
        /// <param name="list">The list must must be filled out to contain all of the properties on this viewmodel and the associated event with them.</param>
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // All four properties are registered as non-collection, non-model values.
            list.Add(new ViewModelPropertyInfo(_ItemIdProperty,false,false,false,false));
            list.Add(new ViewModelPropertyInfo(_ItemIconProperty,false,false,false,false));
            list.Add(new ViewModelPropertyInfo(_ItemIntroProperty,false,false,false,false));
            list.Add(new ViewModelPropertyInfo(_ItemNameProperty,false,false,false,false));
        }
    }
}
namespace TaldeTec
{
    public class CollectItemDetailViewModel : CollectItemDetailViewModelBase
    {
        public CollectItemDetailViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
