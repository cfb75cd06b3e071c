/*
 * Holds the bindable state of a store food item: a picture, an integer id and five text values,
 * each wrapped in a P<T> observable property. Bind creates all seven wrappers, and every plain
 * accessor reads or writes the Value of its wrapper, so Bind must run before any of them is used.
 * Read and Write move the id and the five strings through an ISerializerStream under fixed keys
 * and leave the picture out. FillProperties lists the seven wrappers for the base ViewModel, and
 * FillCommands adds no command of its own.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using UniRx;
    using UnityEngine;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using uFrame.Kernel.Serialization;
    
    
    /// <summary>
    /// Members are virtual so a subclass such as StoreFoodItemViewModel can replace any accessor.
    /// </summary>
    public class StoreFoodItemViewModelBase : ViewModel
    {
        
        /// <summary>
        /// Stays null until Bind assigns it or the FoodPictureProperty setter replaces it; the
        /// other six wrapper fields below follow the same rule.
        /// </summary>
        private P<UnityEngine.Texture2D> _FoodPictureProperty;
        
        private P<int> _FoodIdProperty;
        
        private P<string> _FoosLableProperty;
        
        private P<string> _PersonalPayProperty;
        
        private P<string> _DiscussSumProperty;
        
        private P<string> _FoodNameProperty;
        
        private P<string> _SumProperty;
        
        public StoreFoodItemViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// The setter replaces the wrapper object itself rather than its Value, and Bind writes the
        /// field directly, so an override of this setter is not called during Bind.
        /// </summary>
        public virtual P<UnityEngine.Texture2D> FoodPictureProperty
        {
            get
            {
                return this._FoodPictureProperty;
            }
            set
            {
                this._FoodPictureProperty = value;
            }
        }
        
        public virtual P<int> FoodIdProperty
        {
            get
            {
                return this._FoodIdProperty;
            }
            set
            {
                this._FoodIdProperty = value;
            }
        }
        
        public virtual P<string> FoosLableProperty
        {
            get
            {
                return this._FoosLableProperty;
            }
            set
            {
                this._FoosLableProperty = value;
            }
        }
        
        public virtual P<string> PersonalPayProperty
        {
            get
            {
                return this._PersonalPayProperty;
            }
            set
            {
                this._PersonalPayProperty = value;
            }
        }
        
        public virtual P<string> DiscussSumProperty
        {
            get
            {
                return this._DiscussSumProperty;
            }
            set
            {
                this._DiscussSumProperty = value;
            }
        }
        
        public virtual P<string> FoodNameProperty
        {
            get
            {
                return this._FoodNameProperty;
            }
            set
            {
                this._FoodNameProperty = value;
            }
        }
        
        public virtual P<string> SumProperty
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
        
        /// <summary>
        /// Shortcut to FoodPictureProperty.Value; in this class, reading or writing it before Bind
        /// dereferences a null wrapper and throws NullReferenceException. The six value accessors
        /// below work the same way.
        /// </summary>
        public virtual UnityEngine.Texture2D FoodPicture
        {
            get
            {
                return this.FoodPictureProperty.Value;
            }
            set
            {
                this.FoodPictureProperty.Value = value;
            }
        }
        
        public virtual int FoodId
        {
            get
            {
                return this.FoodIdProperty.Value;
            }
            set
            {
                this.FoodIdProperty.Value = value;
            }
        }
        
        public virtual string FoosLable
        {
            get
            {
                return this.FoosLableProperty.Value;
            }
            set
            {
                this.FoosLableProperty.Value = value;
            }
        }
        
        public virtual string PersonalPay
        {
            get
            {
                return this.PersonalPayProperty.Value;
            }
            set
            {
                this.PersonalPayProperty.Value = value;
            }
        }
        
        public virtual string DiscussSum
        {
            get
            {
                return this.DiscussSumProperty.Value;
            }
            set
            {
                this.DiscussSumProperty.Value = value;
            }
        }
        
        public virtual string FoodName
        {
            get
            {
                return this.FoodNameProperty.Value;
            }
            set
            {
                this.FoodNameProperty.Value = value;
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
        /// base.Bind runs first, then each wrapper is created with this view model as owner and a
        /// name string that matches its accessor name and, for all but FoodPicture, the key used in
        /// Read and Write; renaming one without the others breaks that match.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this._FoodPictureProperty = new P<UnityEngine.Texture2D>(this, "FoodPicture");
            this._FoodIdProperty = new P<int>(this, "FoodId");
            this._FoosLableProperty = new P<string>(this, "FoosLable");
            this._PersonalPayProperty = new P<string>(this, "PersonalPay");
            this._DiscussSumProperty = new P<string>(this, "DiscussSum");
            this._FoodNameProperty = new P<string>(this, "FoodName");
            this._SumProperty = new P<string>(this, "Sum");
        }
        
        /// <summary>
        /// Assigns through the plain accessors, so Bind must already have run; FoodPicture is not
        /// read and keeps whatever value it already has. Keys must equal those Write uses, e.g. a
        /// value written under "Sum" is only found again under "Sum".
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            this.FoodId = stream.DeserializeInt("FoodId");
            this.FoosLable = stream.DeserializeString("FoosLable");
            this.PersonalPay = stream.DeserializeString("PersonalPay");
            this.DiscussSum = stream.DeserializeString("DiscussSum");
            this.FoodName = stream.DeserializeString("FoodName");
            this.Sum = stream.DeserializeString("Sum");
        }
        
        /// <summary>
        /// Writes the base state first, then the id with SerializeInt and the five strings with
        /// SerializeString; the texture is skipped, so a Write then Read round trip restores six of
        /// the seven values.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("FoodId", this.FoodId);
            stream.SerializeString("FoosLable", this.FoosLable);
            stream.SerializeString("PersonalPay", this.PersonalPay);
            stream.SerializeString("DiscussSum", this.DiscussSum);
            stream.SerializeString("FoodName", this.FoodName);
            stream.SerializeString("Sum", this.Sum);
        }
        
        /// <summary>
        /// Adds nothing beyond the base list, since this view model declares no Signal command.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// Registers all seven wrappers in field order, the picture included even though it is not
        /// serialized, each with the same four false flags; the private fields are read directly,
        /// so before Bind they would still be null.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_FoodPictureProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_FoodIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_FoosLableProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PersonalPayProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_DiscussSumProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_FoodNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_SumProperty, false, false, false, false));
        }
    }
}
