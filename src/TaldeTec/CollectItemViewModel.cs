using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    /// <summary>
    /// A view model representing the state for the CollectItem.
    /// </summary>
    public class CollectItemViewModelBase : ViewModel
    {
        private P<int> _CollectExchangeIdProperty;

        private P<ExchangeItemViewModel> _ExchangeItemProperty;

        private P<int> _MaterialTypeProperty;

        private P<int> _CollectStateProperty;

        private ModelCollection<CollectMaterialViewModel> _Materials;

        public CollectItemViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        /// <summary>
        /// Backing field for property CollectExchangeId.
        /// </summary>
        public virtual P<int> CollectExchangeIdProperty
        {
            get
            {
                return _CollectExchangeIdProperty;
            }
            set
            {
                _CollectExchangeIdProperty = value;
            }
        }
        /// <summary>
        /// Backing field for property ExchangeItem.
        /// </summary>
        public virtual P<ExchangeItemViewModel> ExchangeItemProperty
        {
            get
            {
                return _ExchangeItemProperty;
            }
            set
            {
                _ExchangeItemProperty = value;
            }
        }
        /// <summary>
        /// Backing field for property MaterialType.
        /// </summary>
        public virtual P<int> MaterialTypeProperty
        {
            get
            {
                return _MaterialTypeProperty;
            }
            set
            {
                _MaterialTypeProperty = value;
            }
        }
        /// <summary>
        /// Backing field for property CollectState.
        /// </summary>
        public virtual P<int> CollectStateProperty
        {
            get
            {
                return _CollectStateProperty;
            }
            set
            {
                _CollectStateProperty = value;
            }
        }
        public virtual int CollectExchangeId
        {
            get
            {
                return this.CollectExchangeIdProperty.Value;
            }
            set
            {
                this.CollectExchangeIdProperty.Value = value;
            }
        }
        public virtual ExchangeItemViewModel ExchangeItem
        {
            get
            {
                return this.ExchangeItemProperty.Value;
            }
            set
            {
                this.ExchangeItemProperty.Value = value;
            }
        }
        public virtual int MaterialType
        {
            get
            {
                return this.MaterialTypeProperty.Value;
            }
            set
            {
                this.MaterialTypeProperty.Value = value;
            }
        }
        public virtual int CollectState
        {
            get
            {
                return this.CollectStateProperty.Value;
            }
            set
            {
                this.CollectStateProperty.Value = value;
            }
        }
        public virtual ModelCollection<CollectMaterialViewModel> Materials
        {
            get
            {
                return _Materials;
            }
            set
            {
                _Materials = value;
            }
        }
        public override void Bind()
        {
            base.Bind();
            this._CollectExchangeIdProperty = new P<int>(this, "CollectExchangeId");
            // ExchangeItem is held in a P wrapper like the scalars, so swapping the whole object
            // is observable. Changes inside it are not signalled by this wrapper.
            this._ExchangeItemProperty = new P<ExchangeItemViewModel>(this, "ExchangeItem");
            this._MaterialTypeProperty = new P<int>(this, "MaterialType");
            this._CollectStateProperty = new P<int>(this, "CollectState");
            this._Materials = new ModelCollection<CollectMaterialViewModel>(this, "Materials");
        }
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            this.CollectExchangeId = stream.DeserializeInt("CollectExchangeId");
            // ExchangeItem is a nested view model, so it is restored only on a deep read. On a
            // shallow read the current reference stays.
            if ((stream.DeepSerialize == true))
            {
                this.ExchangeItem = stream.DeserializeObject<ExchangeItemViewModel>("ExchangeItem");
            }
            // The scalars between the two deep blocks are always read, so a shallow stream still
            // restores MaterialType and CollectState.
            this.MaterialType = stream.DeserializeInt("MaterialType");
            this.CollectState = stream.DeserializeInt("CollectState");
            if ((stream.DeepSerialize == true))
            {
                // Cleared first so that restoring twice does not duplicate materials.
                this.Materials.Clear();
                this.Materials.AddRange(stream.DeserializeObjectArray<CollectMaterialViewModel>("Materials"));
            }
        }
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("CollectExchangeId", this.CollectExchangeId);
            // Nested objects are written only when deep. The order here mirrors Read so the key
            // sequence matches.
            if ((stream.DeepSerialize == true))
            {
                stream.SerializeObject("ExchangeItem", this.ExchangeItem);
            }
            stream.SerializeInt("MaterialType", this.MaterialType);
            stream.SerializeInt("CollectState", this.CollectState);
            if ((stream.DeepSerialize == true))
            {
                stream.SerializeArray<CollectMaterialViewModel>("Materials", this.Materials);
            }
        }
        /// <summary>
        /// This function is used to let the uFrame know what commands this viewmodel has.
        /// </summary>
        /// <param name="list">The list must must be filled out to contain all of the commands on this viewmodel and the associated event with them.</param>
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            // No commands of its own; only the base list is filled.
            base.FillCommands(list);
        }
        /// <summary>
        /// This function is used to let the uFrame know what properties this view model has so that it can be re-constructed on the client.
        /// </summary>
        /// <param name="list">The list must must be filled out to contain all of the properties on this viewmodel and the associated event with them.</param>
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_CollectExchangeIdProperty,false,false,false,false));
            // ExchangeItem is flagged as a model reference, the first flag set to true, while the
            // collection below sets two flags.
            list.Add(new ViewModelPropertyInfo(_ExchangeItemProperty,true,false,false,false));
            list.Add(new ViewModelPropertyInfo(_MaterialTypeProperty,false,false,false,false));
            list.Add(new ViewModelPropertyInfo(_CollectStateProperty,false,false,false,false));
            list.Add(new ViewModelPropertyInfo(_Materials,true,true,false,false));
        }
    }
}
namespace TaldeTec
{
    public class CollectItemViewModel : CollectItemViewModelBase
    {
        public CollectItemViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
