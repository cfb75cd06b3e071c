/*
 * Keeps two float volumes and a shake flag as observable properties, and pairs each with a set
 * command that takes no argument. After construction, Bind creates the three properties and three
 * signals; before that, the value accessors, Execute methods and Read all throw, because their
 * objects are null. Each Set command is built with no fields set, so the value it concerns is only
 * held in the matching property. Read and Write move the two floats and the bool under keys equal
 * to the property names.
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
    /// The player's settings: music and voice volume and whether the phone shakes. The property
    /// objects, collections and signals are null until Bind runs.
    /// </summary>
    public class PlayerSettingGuiViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        /// <summary>
        /// No range check is made here: any float, negative or above one, is stored and saved as
        /// given.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<float> _MusicValueProperty;
        
        private uFrame.MVVM.ViewModels.P<float> _VoiceValueProperty;
        
        /// <summary>
        /// Backing object for EnableShake; Read fills it through DeserializeBool.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<bool> _EnableShakeProperty;
        
        /// <summary>
        /// Raised by ExecuteSetMusicValue; it stays null until Bind, like the other two signals.
        /// </summary>
        private uFrame.MVVM.ViewModels.Signal<SetMusicValueCommand> _SetMusicValue;
        
        private uFrame.MVVM.ViewModels.Signal<SetVoiceValueCommand> _SetVoiceValue;
        
        private uFrame.MVVM.ViewModels.Signal<SetEnableShakeCommand> _SetEnableShake;
        
        public PlayerSettingGuiViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual uFrame.MVVM.ViewModels.P<float> MusicValueProperty
        {
            get
            {
                return this._MusicValueProperty;
            }
            set
            {
                this._MusicValueProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<float> VoiceValueProperty
        {
            get
            {
                return this._VoiceValueProperty;
            }
            set
            {
                this._VoiceValueProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<bool> EnableShakeProperty
        {
            get
            {
                return this._EnableShakeProperty;
            }
            set
            {
                this._EnableShakeProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<SetMusicValueCommand> SetMusicValue
        {
            get
            {
                return this._SetMusicValue;
            }
            set
            {
                this._SetMusicValue = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<SetVoiceValueCommand> SetVoiceValue
        {
            get
            {
                return this._SetVoiceValue;
            }
            set
            {
                this._SetVoiceValue = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<SetEnableShakeCommand> SetEnableShake
        {
            get
            {
                return this._SetEnableShake;
            }
            set
            {
                this._SetEnableShake = value;
            }
        }
        
        /// <summary>
        /// Before Bind, MusicValueProperty is null and both get and set throw a
        /// NullReferenceException.
        /// </summary>
        public virtual float MusicValue
        {
            get
            {
                return this.MusicValueProperty.Value;
            }
            set
            {
                this.MusicValueProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Throws before Bind for the same reason as MusicValue.
        /// </summary>
        public virtual float VoiceValue
        {
            get
            {
                return this.VoiceValueProperty.Value;
            }
            set
            {
                this.VoiceValueProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Throws before Bind, as the two volume accessors do.
        /// </summary>
        public virtual bool EnableShake
        {
            get
            {
                return this.EnableShakeProperty.Value;
            }
            set
            {
                this.EnableShakeProperty.Value = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            // Signals are assigned through their virtual setters, while the properties below go
            // straight to their fields, so overriding a setter affects only the signals.
            this.SetMusicValue = new uFrame.MVVM.ViewModels.Signal<SetMusicValueCommand>(this);
            this.SetVoiceValue = new uFrame.MVVM.ViewModels.Signal<SetVoiceValueCommand>(this);
            this.SetEnableShake = new uFrame.MVVM.ViewModels.Signal<SetEnableShakeCommand>(this);
            // The name given to each property is the key Read and Write use; a second Bind
            // replaces the objects and does not carry earlier values over.
            this._MusicValueProperty = new uFrame.MVVM.ViewModels.P<float>(this, "MusicValue");
            this._VoiceValueProperty = new uFrame.MVVM.ViewModels.P<float>(this, "VoiceValue");
            this._EnableShakeProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "EnableShake");
        }
        
        public virtual void ExecuteSetMusicValue()
        {
            // Each call sends a new command carrying nothing; the volume to apply is MusicValue as
            // it stands at that moment.
            this.SetMusicValue.OnNext(new SetMusicValueCommand());
        }
        
        public virtual void ExecuteSetVoiceValue()
        {
            this.SetVoiceValue.OnNext(new SetVoiceValueCommand());
        }
        
        public virtual void ExecuteSetEnableShake()
        {
            // Sends an empty command; EnableShake holds the flag it concerns.
            this.SetEnableShake.OnNext(new SetEnableShakeCommand());
        }
        
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            // Goes through the MusicValue setter, so Bind must have run first; each key and type
            // here must match the one used in Write.
            this.MusicValue = stream.DeserializeFloat("MusicValue");
            this.VoiceValue = stream.DeserializeFloat("VoiceValue");
            this.EnableShake = stream.DeserializeBool("EnableShake");
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            // The floats are written exactly as held, with no rounding or clamping here.
            stream.SerializeFloat("MusicValue", this.MusicValue);
            stream.SerializeFloat("VoiceValue", this.VoiceValue);
            stream.SerializeBool("EnableShake", this.EnableShake);
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // The three set commands are listed in this order, each reported under its property
            // name and marked as taking no argument.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("SetMusicValue", this.SetMusicValue) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("SetVoiceValue", this.SetVoiceValue) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("SetEnableShake", this.SetEnableShake) {
                        ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Adds the property objects, reading the fields when this runs, so it needs Bind to
            // have run first.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._MusicValueProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._VoiceValueProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._EnableShakeProperty, false, false, false, false));
        }
    }
}
