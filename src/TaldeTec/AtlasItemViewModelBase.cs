/*
 * Holds the observable state of one atlas picture: an index, a texture and a place id, plus a
 * ClickPicture signal. Bind creates the three P<T> properties and the signal. The plain properties
 * such as PictureIndex read and write through those objects, so Bind must have run before they are
 * used. Read and Write persist only PictureIndex and PlaceId, under keys that match the property
 * names. FillCommands and FillProperties expose the signal and the three properties to uFrame.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Services;
    using UnityEngine;
    using UniRx;
    
    public class AtlasItemViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        /// <summary>
        /// Backing field for PictureIndex. It stays null until Bind creates it or the
        /// PictureIndexProperty setter replaces it.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<int> _PictureIndexProperty;
        
        private uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> _AtlasPictureProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _PlaceIdProperty;
        
        private uFrame.MVVM.ViewModels.Signal<ClickPictureCommand> _ClickPicture;
        
        public AtlasItemViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> PictureIndexProperty
        {
            get
            {
                return this._PictureIndexProperty;
            }
            set
            {
                this._PictureIndexProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> AtlasPictureProperty
        {
            get
            {
                return this._AtlasPictureProperty;
            }
            set
            {
                this._AtlasPictureProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> PlaceIdProperty
        {
            get
            {
                return this._PlaceIdProperty;
            }
            set
            {
                this._PlaceIdProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<ClickPictureCommand> ClickPicture
        {
            get
            {
                return this._ClickPicture;
            }
            set
            {
                this._ClickPicture = value;
            }
        }
        
        /// <summary>
        /// A shortcut over PictureIndexProperty.Value, so it throws NullReferenceException while
        /// the backing property is null.
        /// </summary>
        public virtual int PictureIndex
        {
            get
            {
                return this.PictureIndexProperty.Value;
            }
            set
            {
                this.PictureIndexProperty.Value = value;
            }
        }
        
        public virtual UnityEngine.Texture2D AtlasPicture
        {
            get
            {
                return this.AtlasPictureProperty.Value;
            }
            set
            {
                this.AtlasPictureProperty.Value = value;
            }
        }
        
        public virtual int PlaceId
        {
            get
            {
                return this.PlaceIdProperty.Value;
            }
            set
            {
                this.PlaceIdProperty.Value = value;
            }
        }
        
        /// <summary>
        /// base.Bind runs first. Each P&lt;T&gt; is then created with this view model as its owner
        /// and a name that matches the key used in Read and Write.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            // This line goes through the virtual ClickPicture setter, unlike the three properties
            // below, which assign their fields directly. A subclass that overrides that setter
            // therefore sees this signal.
            this.ClickPicture = new uFrame.MVVM.ViewModels.Signal<ClickPictureCommand>(this);
            this._PictureIndexProperty = new uFrame.MVVM.ViewModels.P<int>(this, "PictureIndex");
            this._AtlasPictureProperty = new uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D>(this, "AtlasPicture");
            this._PlaceIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "PlaceId");
        }
        
        /// <summary>
        /// Publishes a fresh ClickPictureCommand on the signal. If Bind has not created
        /// ClickPicture yet, the call hits a null reference.
        /// </summary>
        public virtual void ExecuteClickPicture()
        {
            this.ClickPicture.OnNext(new ClickPictureCommand());
        }
        
        /// <summary>
        /// Restores the two integers through the value setters, so the P&lt;int&gt; objects must
        /// already exist. AtlasPicture is neither read here nor written in Write, so it keeps its
        /// current texture.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            this.PictureIndex = stream.DeserializeInt("PictureIndex");
            this.PlaceId = stream.DeserializeInt("PlaceId");
        }
        
        /// <summary>
        /// Read uses the same two keys, so a key changed here must change there too.
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("PictureIndex", this.PictureIndex);
            stream.SerializeInt("PlaceId", this.PlaceId);
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // ParameterType typeof(void) registers ClickPicture as a command that takes no
            // argument, which matches ExecuteClickPicture.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ClickPicture", this.ClickPicture) {
                        ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Registers the backing fields as they are at call time; before Bind they are null.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._PictureIndexProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._AtlasPictureProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._PlaceIdProperty, false, false, false, false));
        }
    }
}
