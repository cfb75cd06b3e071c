/*
 * View model for a single award entry, held in nine reactive P<T> properties: award type, item id,
 * an in-use flag, a picture string, item type, sum, box count, item name and introduction. Bind
 * must run first, because it creates every backing P<T>; until then each value accessor such as
 * AwardType dereferences a null property. Read and Write stream the same nine values under the
 * same string keys in the same order. FillProperties registers all nine with the framework, and
 * FillCommands adds nothing beyond the base.
 */
using System.Collections.Generic;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel.Serialization;
using uFrame.Kernel;

namespace TaldeTec
{
    public class OneAwardViewModelBase : ViewModel
    {
        /// <summary>
        /// These backing fields stay null until Bind assigns them; the Property accessors below
        /// expose them and can also replace them.
        /// </summary>
        private P<int> _AwardTypeProperty;
        private P<int> _ItemIdProperty;
        private P<bool> _IsUseProperty;
        private P<string> _ItemPictureProperty;
        private P<int> _ItemTypeProperty;
        private P<string> _SumProperty;
        private P<int> _BoxCountProperty;
        private P<string> _ItemNameProperty;
        private P<string> _IntroduceProperty;
    
        public OneAwardViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// Settable so a caller can swap in another P&lt;int&gt;; the AwardType value accessor then
        /// reads and writes through the replacement.
        /// </summary>
        public virtual P<int> AwardTypeProperty
        {
            get
            {
                return _AwardTypeProperty;
            }
            set
            {
                _AwardTypeProperty = value;
            }
        }
        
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
        
        public virtual P<bool> IsUseProperty
        {
            get
            {
                return _IsUseProperty;
            }
            set
            {
                _IsUseProperty = value;
            }
        }
        
        public virtual P<string> ItemPictureProperty
        {
            get
            {
                return _ItemPictureProperty;
            }
            set
            {
                _ItemPictureProperty = value;
            }
        }
        
        public virtual P<int> ItemTypeProperty
        {
            get
            {
                return _ItemTypeProperty;
            }
            set
            {
                _ItemTypeProperty = value;
            }
        }
        
        public virtual P<string> SumProperty
        {
            get
            {
                return _SumProperty;
            }
            set
            {
                _SumProperty = value;
            }
        }
        
        public virtual P<int> BoxCountProperty
        {
            get
            {
                return _BoxCountProperty;
            }
            set
            {
                _BoxCountProperty = value;
            }
        }
        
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
        
        public virtual P<string> IntroduceProperty
        {
            get
            {
                return _IntroduceProperty;
            }
            set
            {
                _IntroduceProperty = value;
            }
        }
        
        /// <summary>
        /// Reads or writes AwardTypeProperty.Value, so it throws NullReferenceException before Bind
        /// has created the property or after it is set to null.
        /// </summary>
        public virtual int AwardType
        {
            get
            {
                return AwardTypeProperty.Value;
            }
            set
            {
                AwardTypeProperty.Value = value;
            }
        }
        
        public virtual int ItemId
        {
            get
            {
                return ItemIdProperty.Value;
            }
            set
            {
                ItemIdProperty.Value = value;
            }
        }
        
        /// <summary>
        /// IsUse is the only bool property; like the others it forwards to its P&lt;T&gt; and needs
        /// Bind first.
        /// </summary>
        public virtual bool IsUse
        {
            get
            {
                return IsUseProperty.Value;
            }
            set
            {
                IsUseProperty.Value = value;
            }
        }
        
        public virtual string ItemPicture
        {
            get
            {
                return ItemPictureProperty.Value;
            }
            set
            {
                ItemPictureProperty.Value = value;
            }
        }
        
        public virtual int ItemType
        {
            get
            {
                return ItemTypeProperty.Value;
            }
            set
            {
                ItemTypeProperty.Value = value;
            }
        }
        
        public virtual string Sum
        {
            get
            {
                return SumProperty.Value;
            }
            set
            {
                SumProperty.Value = value;
            }
        }
        
        public virtual int BoxCount
        {
            get
            {
                return BoxCountProperty.Value;
            }
            set
            {
                BoxCountProperty.Value = value;
            }
        }
        
        public virtual string ItemName
        {
            get
            {
                return ItemNameProperty.Value;
            }
            set
            {
                ItemNameProperty.Value = value;
            }
        }
        
        public virtual string Introduce
        {
            get
            {
                return IntroduceProperty.Value;
            }
            set
            {
                IntroduceProperty.Value = value;
            }
        }
        
        /// <summary>
        /// base.Bind() runs before the properties are created; each P&lt;T&gt; gets this model and
        /// a name string identical to its key in Read and Write.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            // Calling Bind again replaces every P<T> with a new instance, so anything subscribed
            // to the old instances stops seeing values set through the accessors.
            _AwardTypeProperty = new P<int>(this, "AwardType");
            _ItemIdProperty = new P<int>(this, "ItemId");
            _IsUseProperty = new P<bool>(this, "IsUse");
            _ItemPictureProperty = new P<string>(this, "ItemPicture");
            _ItemTypeProperty = new P<int>(this, "ItemType");
            _SumProperty = new P<string>(this, "Sum");
            _BoxCountProperty = new P<int>(this, "BoxCount");
            _ItemNameProperty = new P<string>(this, "ItemName");
            _IntroduceProperty = new P<string>(this, "Introduce");
        }
        
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Each value is set through its accessor, so Bind must already have run; if Write
            // stored AwardType 3 under the key AwardType, this line reads 3 back into
            // AwardTypeProperty.
            this.AwardType = stream.DeserializeInt("AwardType");
            this.ItemId = stream.DeserializeInt("ItemId");
            this.IsUse = stream.DeserializeBool("IsUse");
            this.ItemPicture = stream.DeserializeString("ItemPicture");
            this.ItemType = stream.DeserializeInt("ItemType");
            this.Sum = stream.DeserializeString("Sum");
            this.BoxCount = stream.DeserializeInt("BoxCount");
            this.ItemName = stream.DeserializeString("ItemName");
            this.Introduce = stream.DeserializeString("Introduce");
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            // Keys and types mirror Read one for one; a key must stay identical in both methods
            // for its value to round-trip.
            stream.SerializeInt("AwardType", this.AwardType);
            stream.SerializeInt("ItemId", this.ItemId);
            stream.SerializeBool("IsUse", this.IsUse);
            stream.SerializeString("ItemPicture", this.ItemPicture);
            stream.SerializeInt("ItemType", this.ItemType);
            stream.SerializeString("Sum", this.Sum);
            stream.SerializeInt("BoxCount", this.BoxCount);
            stream.SerializeString("ItemName", this.ItemName);
            stream.SerializeString("Introduce", this.Introduce);
        }
        
        #region Serialization
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            // This model declares no commands, so only the base entries are added.
            base.FillCommands(list);
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Every property is listed with the same four false flags, in the same order as the
            // fields above.
            list.Add(new ViewModelPropertyInfo(_AwardTypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ItemIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsUseProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ItemPictureProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ItemTypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_SumProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_BoxCountProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ItemNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IntroduceProperty, false, false, false, false));
        }
        #endregion
    }
}
