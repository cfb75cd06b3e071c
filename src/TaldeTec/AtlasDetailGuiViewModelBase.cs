/*
 * Holds the place name, picture, place id and an email view model called Sum as observable
 * properties, plus two parameterless signals, GetAtlas and Save. Bind builds all of these, and the
 * plain accessors such as PlaceName read and write through the property objects, so they fail with
 * a null reference before Bind. The Execute methods push new command objects into the signals for
 * whatever has subscribed. Read and Write move the name and id on every pass and Sum only on deep
 * passes, Picture is never serialized, and FillCommands and FillProperties list the members for
 * uFrame.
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
    /// One picture of a place's atlas with the place's id and name; GetAtlas loads it, Save stores
    /// the picture. The property objects, collections and signals are null until Bind runs.
    /// </summary>
    public class AtlasDetailGuiViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        private uFrame.MVVM.ViewModels.P<string> _PlaceNameProperty;
        
        private uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> _PictureProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _PlaceIdProperty;
        
        /// <summary>
        /// Holds a whole EmailViewModel rather than a plain value, so it is serialized only on deep
        /// passes and registered with its first flag set.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<EmailViewModel> _SumProperty;
        
        private uFrame.MVVM.ViewModels.Signal<GetAtlasCommand> _GetAtlas;
        
        private uFrame.MVVM.ViewModels.Signal<SaveCommand> _Save;
        
        public AtlasDetailGuiViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> PlaceNameProperty
        {
            get
            {
                return this._PlaceNameProperty;
            }
            set
            {
                this._PlaceNameProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> PictureProperty
        {
            get
            {
                return this._PictureProperty;
            }
            set
            {
                this._PictureProperty = value;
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
        
        public virtual uFrame.MVVM.ViewModels.P<EmailViewModel> SumProperty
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
        
        public virtual uFrame.MVVM.ViewModels.Signal<GetAtlasCommand> GetAtlas
        {
            get
            {
                return this._GetAtlas;
            }
            set
            {
                this._GetAtlas = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<SaveCommand> Save
        {
            get
            {
                return this._Save;
            }
            set
            {
                this._Save = value;
            }
        }
        
        /// <summary>
        /// Shortcut to PlaceNameProperty.Value; setting it assigns the property object's Value
        /// rather than a field of this class.
        /// </summary>
        public virtual string PlaceName
        {
            get
            {
                return this.PlaceNameProperty.Value;
            }
            set
            {
                this.PlaceNameProperty.Value = value;
            }
        }
        
        public virtual UnityEngine.Texture2D Picture
        {
            get
            {
                return this.PictureProperty.Value;
            }
            set
            {
                this.PictureProperty.Value = value;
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
        
        public virtual EmailViewModel Sum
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
        
        public override void Bind()
        {
            base.Bind();
            // Signals are assigned through their virtual setters, but properties go straight to
            // their fields, so a subclass overriding a setter only sees the signal assignments.
            this.GetAtlas = new uFrame.MVVM.ViewModels.Signal<GetAtlasCommand>(this);
            this.Save = new uFrame.MVVM.ViewModels.Signal<SaveCommand>(this);
            // Each property is named after its plain accessor, which is also the key Read and
            // Write use for PlaceName and PlaceId.
            this._PlaceNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "PlaceName");
            this._PictureProperty = new uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D>(this, "Picture");
            this._PlaceIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "PlaceId");
            this._SumProperty = new uFrame.MVVM.ViewModels.P<EmailViewModel>(this, "Sum");
        }
        
        /// <summary>
        /// Sends a new GetAtlasCommand through the signal; it throws a null reference if Bind has
        /// not created the signal yet.
        /// </summary>
        public virtual void ExecuteGetAtlas()
        {
            this.GetAtlas.OnNext(new GetAtlasCommand());
        }
        
        /// <summary>
        /// Same pattern as ExecuteGetAtlas, for a new SaveCommand.
        /// </summary>
        public virtual void ExecuteSave()
        {
            this.Save.OnNext(new SaveCommand());
        }
        
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            // PlaceName and PlaceId are read on every pass, in the same order and under the same
            // keys Write uses.
            this.PlaceName = stream.DeserializeString("PlaceName");
            this.PlaceId = stream.DeserializeInt("PlaceId");
            // Sum is deserialized only on a deep pass; on a shallow pass the current Sum stays as
            // it was.
            if (stream.DeepSerialize)
            {
                this.Sum = stream.DeserializeObject<EmailViewModel>("Sum");
            }
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("PlaceName", this.PlaceName);
            stream.SerializeInt("PlaceId", this.PlaceId);
            // Sum goes out only on deep passes, matching the condition in Read.
            if (stream.DeepSerialize)
            {
                stream.SerializeObject("Sum", this.Sum);
            }
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // ParameterType typeof(void) marks each command as taking no argument, matching the
            // parameterless Execute methods.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("GetAtlas", this.GetAtlas) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("Save", this.Save) {
                        ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Picture is registered like the other plain values, even though Read and Write skip
            // it.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._PlaceNameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._PictureProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._PlaceIdProperty, false, false, false, false));
            // Only Sum has its first flag set here, the same pattern the other classes use for
            // view-model-typed and collection members.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._SumProperty, true, false, false, false));
        }
    }
}
