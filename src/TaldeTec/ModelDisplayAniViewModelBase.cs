/*
 * Holds the bindable state of one displayed role model as six reactive properties: the model and
 * icon names, the icon texture, the explore point id, and the have and choose flags. Bind creates
 * the property objects, and until then the plain-value accessors throw because they read .Value
 * through a null property object. Read and Write copy five of the six values to and from a
 * serializer stream, using the same keys that Bind gives the properties. FillProperties lists all
 * six for the framework.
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
    /// One displayable role model: its explore point, model and icon, whether the user has it and
    /// whether it is chosen. The property objects, collections and signals are null until Bind
    /// runs.
    /// </summary>
    public class ModelDisplayAniViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        /// <summary>
        /// Backing fields stay null until Bind; the public ...Property accessors return them as
        /// they are, so code that reaches them earlier gets null.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _ModelNameProperty;
        
        private uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> _IconProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _IconNameProperty;
        
        private uFrame.MVVM.ViewModels.P<bool> _IsChooseProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _ExploreIdProperty;
        
        private uFrame.MVVM.ViewModels.P<bool> _IsHaveProperty;
        
        public ModelDisplayAniViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// Replacing the property object through this setter swaps the instance that ModelName
        /// reads and writes; anything subscribed to the old instance stays attached to the old one.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<string> ModelNameProperty
        {
            get
            {
                return this._ModelNameProperty;
            }
            set
            {
                this._ModelNameProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> IconProperty
        {
            get
            {
                return this._IconProperty;
            }
            set
            {
                this._IconProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> IconNameProperty
        {
            get
            {
                return this._IconNameProperty;
            }
            set
            {
                this._IconNameProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<bool> IsChooseProperty
        {
            get
            {
                return this._IsChooseProperty;
            }
            set
            {
                this._IsChooseProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> ExploreIdProperty
        {
            get
            {
                return this._ExploreIdProperty;
            }
            set
            {
                this._ExploreIdProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<bool> IsHaveProperty
        {
            get
            {
                return this._IsHaveProperty;
            }
            set
            {
                this._IsHaveProperty = value;
            }
        }
        
        /// <summary>
        /// Each plain-value property reads or writes Value on its property object, so Bind must
        /// have run first; for example, reading ModelName on a fresh instance throws
        /// NullReferenceException.
        /// </summary>
        public virtual string ModelName
        {
            get
            {
                return this.ModelNameProperty.Value;
            }
            set
            {
                this.ModelNameProperty.Value = value;
            }
        }
        
        public virtual UnityEngine.Texture2D Icon
        {
            get
            {
                return this.IconProperty.Value;
            }
            set
            {
                this.IconProperty.Value = value;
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
        
        public virtual bool IsChoose
        {
            get
            {
                return this.IsChooseProperty.Value;
            }
            set
            {
                this.IsChooseProperty.Value = value;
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
        
        public virtual bool IsHave
        {
            get
            {
                return this.IsHaveProperty.Value;
            }
            set
            {
                this.IsHaveProperty.Value = value;
            }
        }
        
        /// <summary>
        /// base.Bind runs first. Each property object is then created with this view model as owner
        /// and a name equal to its Read/Write key, for example "ModelName". Calling Bind again
        /// replaces all six objects with fresh instances.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this._ModelNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "ModelName");
            this._IconProperty = new uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D>(this, "Icon");
            this._IconNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "IconName");
            this._IsChooseProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsChoose");
            this._ExploreIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "ExploreId");
            this._IsHaveProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsHave");
        }
        
        /// <summary>
        /// Values go through the plain-value setters, so Bind must already have run. Icon is not
        /// read, so after Read it keeps whatever texture it held before; IconName is read as a
        /// separate string.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            this.ModelName = stream.DeserializeString("ModelName");
            this.IconName = stream.DeserializeString("IconName");
            this.IsChoose = stream.DeserializeBool("IsChoose");
            this.ExploreId = stream.DeserializeInt("ExploreId");
            this.IsHave = stream.DeserializeBool("IsHave");
        }
        
        /// <summary>
        /// Writes the same five keys in the same order as Read, and leaves Icon out, as Read does.
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("ModelName", this.ModelName);
            stream.SerializeString("IconName", this.IconName);
            stream.SerializeBool("IsChoose", this.IsChoose);
            stream.SerializeInt("ExploreId", this.ExploreId);
            stream.SerializeBool("IsHave", this.IsHave);
        }
        
        /// <summary>
        /// No commands are added for this element, so the list holds only what the base class put
        /// in.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// All six properties are registered with every flag false. The collections in
        /// ModelDisplayViewModelBase and MyGradeRecordGuiViewModelBase pass true for the first two
        /// flags instead.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ModelNameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IconProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IconNameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IsChooseProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ExploreIdProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IsHaveProperty, false, false, false, false));
        }
    }
}
