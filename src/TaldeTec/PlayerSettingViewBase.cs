/*
 * Binds a player settings panel to a PlayerSettingGuiViewModel. Music value, voice value and a
 * shake switch start from inspector values in InitializeViewModel. Bind then links two sliders and
 * a toggle to the matching reactive properties, and links three GameObjects to the SetMusicValue,
 * SetEnableShake and SetVoiceValue commands through MyUguiExtensions. Each of the six bindings has
 * its own _Bind flag, so a property can be bound without its command, and a command without its
 * property. The Execute methods push commands into the same streams from code, always with the
 * model as sender.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using UniRx;
using UnityEngine.SceneManagement;
using uFrame.MVVM.Attributes;
using uFrame.Json;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

namespace TaldeTec {
    
    public class PlayerSettingViewBase : ViewBase {
        
        /// <summary>
        /// Starting values written into the model after the base initialization. Once Bind runs,
        /// the floats feed the sliders and the bool feeds the toggle.
        /// </summary>
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        [SerializeField()]
        public float _MusicValue;
        
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        [SerializeField()]
        public bool _EnableShake;
        
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        [SerializeField()]
        public float _VoiceValue;
        
        /// <summary>
        /// Targets handed to MyUguiExtensions.BindGameObjectToCommand, which ties each object to
        /// its command stream on the model.
        /// </summary>
        [UFGroup("SetMusicValue")]
        [HideInInspector()]
        [SerializeField()]
        [FormerlySerializedAs("_SetMusicValuetarget")]
        protected GameObject _SetMusicValueTarget;
        
        [UFGroup("SetEnableShake")]
        [HideInInspector()]
        [SerializeField()]
        [FormerlySerializedAs("_SetEnableShaketarget")]
        protected GameObject _SetEnableShakeTarget;
        
        [UFGroup("SetVoiceValue")]
        [HideInInspector()]
        [SerializeField()]
        [FormerlySerializedAs("_SetVoiceValuetarget")]
        protected GameObject _SetVoiceValueTarget;
        
        /// <summary>
        /// Controls given to the UGUIExtensions slider and toggle bindings for MusicValue,
        /// EnableShake and VoiceValue.
        /// </summary>
        [UFGroup("MusicValue")]
        [HideInInspector()]
        [SerializeField()]
        [FormerlySerializedAs("_MusicValueslider")]
        protected Slider _MusicValueSlider;
        
        [UFGroup("EnableShake")]
        [HideInInspector()]
        [SerializeField()]
        [FormerlySerializedAs("_EnableShaketoggle")]
        protected Toggle _EnableShakeToggle;
        
        [UFGroup("VoiceValue")]
        [HideInInspector()]
        [SerializeField()]
        [FormerlySerializedAs("_VoiceValueslider")]
        protected Slider _VoiceValueSlider;
        
        /// <summary>
        /// Each flag defaults to true. Clearing one makes Bind skip only that binding and leaves
        /// the other five intact.
        /// </summary>
        [HideInInspector()]
        [UFToggleGroup("SetMusicValue")]
        public bool _BindSetMusicValue = true;
        
        [HideInInspector()]
        [UFToggleGroup("MusicValue")]
        public bool _BindMusicValue = true;
        
        [HideInInspector()]
        [UFToggleGroup("SetEnableShake")]
        public bool _BindSetEnableShake = true;
        
        [HideInInspector()]
        [UFToggleGroup("SetVoiceValue")]
        public bool _BindSetVoiceValue = true;
        
        [HideInInspector()]
        [UFToggleGroup("EnableShake")]
        public bool _BindEnableShake = true;
        
        [HideInInspector()]
        [UFToggleGroup("VoiceValue")]
        public bool _BindVoiceValue = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// The view declares PlayerSettingGuiViewModel as its model type, although the class is
        /// named PlayerSetting. The accessor below casts to the same type.
        /// </summary>
        public override System.Type ViewModelType {
            get {
                return typeof(PlayerSettingGuiViewModel);
            }
        }
        
        /// <summary>
        /// Typed view of ViewModelObject, used by every binding and Execute method in this class.
        /// </summary>
        public PlayerSettingGuiViewModel PlayerSettingGui {
            get {
                return ((PlayerSettingGuiViewModel)(ViewModelObject));
            }
        }
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            // A model of any other type throws InvalidCastException here.
            PlayerSettingGuiViewModel concreteModel = ((PlayerSettingGuiViewModel)(model));
            concreteModel.MusicValue = this._MusicValue;
            concreteModel.EnableShake = this._EnableShake;
            concreteModel.VoiceValue = this._VoiceValue;
        }
        
        public override void Bind() {
            // The base binding runs first. The six optional bindings then run in the order listed,
            // alternating between commands and properties.
            base.Bind();
            if ((this._BindSetMusicValue == true)) {
                uFrame.MVVM.Bindings.MyUguiExtensions.BindGameObjectToCommand<SetMusicValueCommand>(this, this._SetMusicValueTarget, this.PlayerSettingGui.SetMusicValue);
            }
            if ((this._BindMusicValue == true)) {
                // UGUIExtensions joins the slider to the property. The command binding for the
                // same value is separate and can be disabled on its own.
                uFrame.MVVM.Bindings.UGUIExtensions.BindSliderToProperty(this, this._MusicValueSlider, this.PlayerSettingGui.MusicValueProperty);
            }
            if ((this._BindSetEnableShake == true)) {
                uFrame.MVVM.Bindings.MyUguiExtensions.BindGameObjectToCommand<SetEnableShakeCommand>(this, this._SetEnableShakeTarget, this.PlayerSettingGui.SetEnableShake);
            }
            if ((this._BindSetVoiceValue == true)) {
                uFrame.MVVM.Bindings.MyUguiExtensions.BindGameObjectToCommand<SetVoiceValueCommand>(this, this._SetVoiceValueTarget, this.PlayerSettingGui.SetVoiceValue);
            }
            if ((this._BindEnableShake == true)) {
                // The toggle is tied to EnableShakeProperty, separately from the SetEnableShake
                // command target.
                uFrame.MVVM.Bindings.UGUIExtensions.BindToggleToProperty(this, this._EnableShakeToggle, this.PlayerSettingGui.EnableShakeProperty);
            }
            if ((this._BindVoiceValue == true)) {
                uFrame.MVVM.Bindings.UGUIExtensions.BindSliderToProperty(this, this._VoiceValueSlider, this.PlayerSettingGui.VoiceValueProperty);
            }
        }
        
        public virtual void ExecuteSetMusicValue() {
            // The parameterless variants create a new command with only Sender set.
            this.PlayerSettingGui.SetMusicValue.OnNext(new SetMusicValueCommand() {
                        Sender = this.PlayerSettingGui});
        }
        
        public virtual void ExecuteSetVoiceValue() {
            this.PlayerSettingGui.SetVoiceValue.OnNext(new SetVoiceValueCommand() {
                        Sender = this.PlayerSettingGui});
        }
        
        public virtual void ExecuteSetEnableShake() {
            this.PlayerSettingGui.SetEnableShake.OnNext(new SetEnableShakeCommand() {
                        Sender = this.PlayerSettingGui});
        }
        
        public virtual void ExecuteSetMusicValue(SetMusicValueCommand command) {
            // The overloads that take a command keep its other fields, but they always overwrite
            // Sender with the current model before OnNext.
            command.Sender = this.PlayerSettingGui;
            this.PlayerSettingGui.SetMusicValue.OnNext(command);
        }
        
        public virtual void ExecuteSetVoiceValue(SetVoiceValueCommand command) {
            command.Sender = this.PlayerSettingGui;
            this.PlayerSettingGui.SetVoiceValue.OnNext(command);
        }
        
        public virtual void ExecuteSetEnableShake(SetEnableShakeCommand command) {
            command.Sender = this.PlayerSettingGui;
            this.PlayerSettingGui.SetEnableShake.OnNext(command);
        }
    }
}
