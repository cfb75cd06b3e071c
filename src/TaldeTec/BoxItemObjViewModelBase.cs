/*
 * Holds thirteen observable values describing one knapsack entry: box values (name, sum, picture,
 * count, introduction, id), item values (type, id, name, intro, count) and two flags. Each value
 * lives in a P<T> property object that Bind creates under the value's name, and plain properties
 * such as BoxName only read and write that object's Value. Read and Write copy twelve of the
 * values to and from a serializer stream under those same names, leaving out the picture.
 * FillProperties reports all thirteen property objects, so Bind has to run before any plain
 * property, Read or Write is used.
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
    /// One entry of the award knapsack: a treasure box or an exchange item. The property objects,
    /// collections and signals are null until Bind runs.
    /// </summary>
    public class BoxItemObjViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        /// <summary>
        /// Backing fields for the property objects; Bind and FillProperties use these fields
        /// directly, not the virtual properties below.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _BoxNameProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _SumProperty;
        
        /// <summary>
        /// The only value held as a texture; Read and Write skip it, so it is never carried by the
        /// serializer stream.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> _BoxPictureProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _ItemTypeProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _BoxCountProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _IntroduceProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _BoxIdProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _ItemIdProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _ItemNameProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _ItemIntroProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _ItemCountProperty;
        
        private uFrame.MVVM.ViewModels.P<bool> _IsUseProperty;
        
        private uFrame.MVVM.ViewModels.P<bool> _IsOverTimeProperty;
        
        /// <summary>
        /// Only forwards the event aggregator; no property object is created here, that is left to
        /// Bind.
        /// </summary>
        public BoxItemObjViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// The property-object accessors are virtual, but an override changes only what the plain
        /// wrappers and outside callers see: Bind still assigns the field and FillProperties still
        /// lists the field's object. The setter swaps the object without copying its Value, and a
        /// later Bind replaces it again.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<string> BoxNameProperty
        {
            get
            {
                return this._BoxNameProperty;
            }
            set
            {
                this._BoxNameProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> SumProperty
        {
            get
            {
                return this._SumProperty;
            }
            set
            {
                this._SumProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> BoxPictureProperty
        {
            get
            {
                return this._BoxPictureProperty;
            }
            set
            {
                this._BoxPictureProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> ItemTypeProperty
        {
            get
            {
                return this._ItemTypeProperty;
            }
            set
            {
                this._ItemTypeProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> BoxCountProperty
        {
            get
            {
                return this._BoxCountProperty;
            }
            set
            {
                this._BoxCountProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> IntroduceProperty
        {
            get
            {
                return this._IntroduceProperty;
            }
            set
            {
                this._IntroduceProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> BoxIdProperty
        {
            get
            {
                return this._BoxIdProperty;
            }
            set
            {
                this._BoxIdProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> ItemIdProperty
        {
            get
            {
                return this._ItemIdProperty;
            }
            set
            {
                this._ItemIdProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> ItemNameProperty
        {
            get
            {
                return this._ItemNameProperty;
            }
            set
            {
                this._ItemNameProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> ItemIntroProperty
        {
            get
            {
                return this._ItemIntroProperty;
            }
            set
            {
                this._ItemIntroProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> ItemCountProperty
        {
            get
            {
                return this._ItemCountProperty;
            }
            set
            {
                this._ItemCountProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<bool> IsUseProperty
        {
            get
            {
                return this._IsUseProperty;
            }
            set
            {
                this._IsUseProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<bool> IsOverTimeProperty
        {
            get
            {
                return this._IsOverTimeProperty;
            }
            set
            {
                this._IsOverTimeProperty = value;
            }
        }
        
        /// <summary>
        /// Each plain property goes through its virtual property object, so before Bind, or after
        /// that object is set to null, both get and set throw NullReferenceException. Setting
        /// BoxName to "A" stores "A" as BoxNameProperty.Value.
        /// </summary>
        public virtual string BoxName
        {
            get
            {
                return this.BoxNameProperty.Value;
            }
            set
            {
                this.BoxNameProperty.Value = value;
            }
        }
        
        public virtual string Sum
        {
            get
            {
                return this.SumProperty.Value;
            }
            set
            {
                this.SumProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Outside the serializer this is the only way the picture is filled in; after Read it
        /// still holds whatever texture it had before.
        /// </summary>
        public virtual UnityEngine.Texture2D BoxPicture
        {
            get
            {
                return this.BoxPictureProperty.Value;
            }
            set
            {
                this.BoxPictureProperty.Value = value;
            }
        }
        
        public virtual int ItemType
        {
            get
            {
                return this.ItemTypeProperty.Value;
            }
            set
            {
                this.ItemTypeProperty.Value = value;
            }
        }
        
        public virtual int BoxCount
        {
            get
            {
                return this.BoxCountProperty.Value;
            }
            set
            {
                this.BoxCountProperty.Value = value;
            }
        }
        
        public virtual string Introduce
        {
            get
            {
                return this.IntroduceProperty.Value;
            }
            set
            {
                this.IntroduceProperty.Value = value;
            }
        }
        
        public virtual int BoxId
        {
            get
            {
                return this.BoxIdProperty.Value;
            }
            set
            {
                this.BoxIdProperty.Value = value;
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
        
        public virtual int ItemCount
        {
            get
            {
                return this.ItemCountProperty.Value;
            }
            set
            {
                this.ItemCountProperty.Value = value;
            }
        }
        
        public virtual bool IsUse
        {
            get
            {
                return this.IsUseProperty.Value;
            }
            set
            {
                this.IsUseProperty.Value = value;
            }
        }
        
        public virtual bool IsOverTime
        {
            get
            {
                return this.IsOverTimeProperty.Value;
            }
            set
            {
                this.IsOverTimeProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Creates a fresh property object for each of the thirteen values. Calling Bind again
        /// replaces every object, so anything subscribed to the old ones keeps watching objects
        /// this view model no longer writes to.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            // The second argument is the property's name; it matches the plain property and the
            // key used in Read and Write, e.g. "BoxName".
            this._BoxNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "BoxName");
            this._SumProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Sum");
            this._BoxPictureProperty = new uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D>(this, "BoxPicture");
            this._ItemTypeProperty = new uFrame.MVVM.ViewModels.P<int>(this, "ItemType");
            this._BoxCountProperty = new uFrame.MVVM.ViewModels.P<int>(this, "BoxCount");
            this._IntroduceProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Introduce");
            this._BoxIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "BoxId");
            this._ItemIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "ItemId");
            this._ItemNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "ItemName");
            this._ItemIntroProperty = new uFrame.MVVM.ViewModels.P<string>(this, "ItemIntro");
            this._ItemCountProperty = new uFrame.MVVM.ViewModels.P<int>(this, "ItemCount");
            this._IsUseProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsUse");
            this._IsOverTimeProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsOverTime");
        }
        
        /// <summary>
        /// Fills twelve values from the stream by key through the plain setters, so each lands in
        /// the current property object's Value and Bind must already have run. Keys and kinds must
        /// match Write: "BoxCount", for example, is read with DeserializeInt because Write stores
        /// it with SerializeInt.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            // The base reads its own part first, the same position Write gives base.Write.
            base.Read(stream);
            this.BoxName = stream.DeserializeString("BoxName");
            // Sum is kept as a string, not a number, so it is read and written with the string
            // calls.
            this.Sum = stream.DeserializeString("Sum");
            this.ItemType = stream.DeserializeInt("ItemType");
            this.BoxCount = stream.DeserializeInt("BoxCount");
            this.Introduce = stream.DeserializeString("Introduce");
            // BoxId and ItemId are separate keys, and both are read whether the entry is a box or
            // an item.
            this.BoxId = stream.DeserializeInt("BoxId");
            this.ItemId = stream.DeserializeInt("ItemId");
            this.ItemName = stream.DeserializeString("ItemName");
            this.ItemIntro = stream.DeserializeString("ItemIntro");
            this.ItemCount = stream.DeserializeInt("ItemCount");
            // The two flags come last and are read as bools; the stream must hold them under
            // "IsUse" and "IsOverTime".
            this.IsUse = stream.DeserializeBool("IsUse");
            this.IsOverTime = stream.DeserializeBool("IsOverTime");
        }
        
        /// <summary>
        /// Mirror of Read: the same twelve keys in the same order with the same kinds, each taken
        /// from the current property object through the plain getters. BoxPicture is not written.
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("BoxName", this.BoxName);
            stream.SerializeString("Sum", this.Sum);
            stream.SerializeInt("ItemType", this.ItemType);
            stream.SerializeInt("BoxCount", this.BoxCount);
            stream.SerializeString("Introduce", this.Introduce);
            stream.SerializeInt("BoxId", this.BoxId);
            stream.SerializeInt("ItemId", this.ItemId);
            stream.SerializeString("ItemName", this.ItemName);
            stream.SerializeString("ItemIntro", this.ItemIntro);
            stream.SerializeInt("ItemCount", this.ItemCount);
            stream.SerializeBool("IsUse", this.IsUse);
            stream.SerializeBool("IsOverTime", this.IsOverTime);
        }
        
        /// <summary>
        /// Adds no commands of its own; this entry exposes only properties.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// Lists all thirteen property objects, the picture included, each with the same four false
        /// flags. Because the fields are read directly, calling it before Bind gives entries built
        /// around null.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Order follows the field declarations. A new value needs a field, a wrapper, a line
            // in Bind, a line here and, if it is to be saved, matching lines in Read and Write.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._BoxNameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._SumProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._BoxPictureProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ItemTypeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._BoxCountProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IntroduceProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._BoxIdProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ItemIdProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ItemNameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ItemIntroProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ItemCountProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IsUseProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IsOverTimeProperty, false, false, false, false));
        }
    }
}
