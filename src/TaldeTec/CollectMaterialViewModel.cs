using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    /// <summary>
    /// A view model representing the state for the CollectMaterial.
    /// </summary>
    public class CollectMaterialViewModelBase : ViewModel
    {
        private P<int> _IdProperty;

        private P<string> _IconNameProperty;

        private P<string> _NumProperty;

        private P<bool> _IsGotProperty;

        private P<int> _ExploreIdProperty;

        public CollectMaterialViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        /// <summary>
        /// Backing field for property Id.
        /// </summary>
        public virtual P<int> IdProperty
        {
            get
            {
                return _IdProperty;
            }
            set
            {
                _IdProperty = value;
            }
        }
        /// <summary>
        /// Backing field for property IconName.
        /// </summary>
        public virtual P<string> IconNameProperty
        {
            get
            {
                return _IconNameProperty;
            }
            set
            {
                _IconNameProperty = value;
            }
        }
        /// <summary>
        /// Backing field for property Num.
        /// </summary>
        public virtual P<string> NumProperty
        {
            get
            {
                return _NumProperty;
            }
            set
            {
                _NumProperty = value;
            }
        }
        /// <summary>
        /// Backing field for property IsGot.
        /// </summary>
        public virtual P<bool> IsGotProperty
        {
            get
            {
                return _IsGotProperty;
            }
            set
            {
                _IsGotProperty = value;
            }
        }
        /// <summary>
        /// Backing field for property ExploreId.
        /// </summary>
        public virtual P<int> ExploreIdProperty
        {
            get
            {
                return _ExploreIdProperty;
            }
            set
            {
                _ExploreIdProperty = value;
            }
        }
        public virtual int Id
        {
            get
            {
                return this.IdProperty.Value;
            }
            set
            {
                this.IdProperty.Value = value;
            }
        }
        public virtual string IconName
        {
            get
            {
                return this.IconNameProperty.Value;
            }
            set
            {
                this.IconNameProperty.Value = value;
            }
        }
        /// <summary>
        /// Num is a string, not an int, so it is shown as stored text and is never parsed here.
        /// </summary>
        public virtual string Num
        {
            get
            {
                return this.NumProperty.Value;
            }
            set
            {
                this.NumProperty.Value = value;
            }
        }
        /// <summary>
        /// IsGot is stored as a flag of its own and is not derived from Num in this class.
        /// </summary>
        public virtual bool IsGot
        {
            get
            {
                return this.IsGotProperty.Value;
            }
            set
            {
                this.IsGotProperty.Value = value;
            }
        }
        public virtual int ExploreId
        {
            get
            {
                return this.ExploreIdProperty.Value;
            }
            set
            {
                this.ExploreIdProperty.Value = value;
            }
        }
        public override void Bind()
        {
            base.Bind();
            // Names given to P must match the keys used by Read and Write and the property names
            // views bind to.
            this._IdProperty = new P<int>(this, "Id");
            this._IconNameProperty = new P<string>(this, "IconName");
            this._NumProperty = new P<string>(this, "Num");
            this._IsGotProperty = new P<bool>(this, "IsGot");
            this._ExploreIdProperty = new P<int>(this, "ExploreId");
        }
        /// <summary>
        /// Every field is flat, so no DeepSerialize check is needed and all five are restored on
        /// every read.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            this.Id = stream.DeserializeInt("Id");
            this.IconName = stream.DeserializeString("IconName");
            this.Num = stream.DeserializeString("Num");
            this.IsGot = stream.DeserializeBool("IsGot");
            this.ExploreId = stream.DeserializeInt("ExploreId");
        }
        /// <summary>
        /// Keys and order must match Read. Adding a field means editing Bind, Read, Write and
        /// FillProperties together.
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("Id", this.Id);
            stream.SerializeString("IconName", this.IconName);
            stream.SerializeString("Num", this.Num);
            stream.SerializeBool("IsGot", this.IsGot);
            stream.SerializeInt("ExploreId", this.ExploreId);
        }
        /// <summary>
        /// This function is used to let the uFrame know what commands this viewmodel has.
        /// </summary>
        /// <param name="list">The list must must be filled out to contain all of the commands on this viewmodel and the associated event with them.</param>
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        /// <summary>
        /// This function is used to let the uFrame know what properties this view model has so that it can be re-constructed on the client.
        /// </summary>
        /// <param name="list">The list must must be filled out to contain all of the properties on this viewmodel and the associated event with them.</param>
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Only these five properties are exposed for reconstruction. A property left out here
            // does not reach the client.
            list.Add(new ViewModelPropertyInfo(_IdProperty,false,false,false,false));
            list.Add(new ViewModelPropertyInfo(_IconNameProperty,false,false,false,false));
            list.Add(new ViewModelPropertyInfo(_NumProperty,false,false,false,false));
            list.Add(new ViewModelPropertyInfo(_IsGotProperty,false,false,false,false));
            list.Add(new ViewModelPropertyInfo(_ExploreIdProperty,false,false,false,false));
        }
    }
}
namespace TaldeTec
{
    public class CollectMaterialViewModel : CollectMaterialViewModelBase
    {
        public CollectMaterialViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
