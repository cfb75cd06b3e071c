/*
 * Ties two boolean settings of a UserSettingViewModel, EnableShake and EnableSoundEffect, to
 * Toggle controls, and binds a separate GameObject for each one to the matching Set command.
 * InitializeViewModel seeds both flags from serialized values. Bind then sets up as many as four
 * bindings, each gated by its own _Bind flag. The Execute methods publish SetEnableShake and
 * SetEnableSoundEffect commands with Sender set to the current model, whether the command is newly
 * built or supplied by the caller.
 */
using TaldeTec;
using System;
using uFrame.MVVM.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using TaldeTec;
using UniRx;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace TaldeTec {
    public class UserSettingViewBase : ViewBase {
        [FormerlySerializedAs("_EnableShaketoggle")]
        [SerializeField]
        [HideInInspector]
        [UFGroup("EnableShake")]
        protected Toggle _EnableShakeToggle;

        /// <summary>
        /// The target for BindGameObjectToCommand sits in its own group, so the shake toggle
        /// binding and the shake command binding can be switched on and off separately.
        /// </summary>
        [UFGroup("SetEnableShake")]
        [FormerlySerializedAs("_SetEnableShaketarget")]
        [SerializeField]
        [HideInInspector]
        protected GameObject _SetEnableShakeTarget;

        [FormerlySerializedAs("_EnableSoundEffecttoggle")]
        [UFGroup("EnableSoundEffect")]
        [HideInInspector]
        [SerializeField]
        protected Toggle _EnableSoundEffectToggle;

        [FormerlySerializedAs("_SetEnableSoundEffecttarget")]
        [UFGroup("SetEnableSoundEffect")]
        [HideInInspector]
        [SerializeField]
        protected GameObject _SetEnableSoundEffectTarget;

        /// <summary>
        /// Four independent switches: Bind gates the two property toggles and the two command
        /// targets separately.
        /// </summary>
        [UFToggleGroup("EnableShake")]
        [HideInInspector]
        public bool _BindEnableShake = true;

        [UFToggleGroup("SetEnableShake")]
        [HideInInspector]
        public bool _BindSetEnableShake = true;

        [UFToggleGroup("EnableSoundEffect")]
        [HideInInspector]
        public bool _BindEnableSoundEffect = true;

        [UFToggleGroup("SetEnableSoundEffect")]
        [HideInInspector]
        public bool _BindSetEnableSoundEffect = true;

        /// <summary>
        /// Initial values that InitializeViewModel writes into the model; unless they are set in
        /// the inspector, both settings start false.
        /// </summary>
        [HideInInspector]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public bool _EnableShake;

        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public bool _EnableSoundEffect;

        public override string DefaultIdentifier {
            get { return base.DefaultIdentifier; }
        }

        public override Type ViewModelType {
            get { return typeof (UserSettingViewModel); }
        }

        public UserSettingViewModel UserSetting {
            get { return ((UserSettingViewModel)(ViewModelObject)); }
        }

        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            var casted = ((UserSettingViewModel)(model));
            casted.EnableShake = _EnableShake;
            casted.EnableSoundEffect = _EnableSoundEffect;
        }

        public override void Bind() {
            base.Bind();
            // The toggle binding and the command target are separate: a toggle change updates
            // EnableShakeProperty, while SetEnableShake commands come from _SetEnableShakeTarget
            // or the Execute methods.
            if (_BindEnableShake) {
                this.BindToggleToProperty(_EnableShakeToggle, UserSetting.EnableShakeProperty);
            }

            if (_BindSetEnableShake) {
                // The generic argument fixes the command type for this stream to
                // SetEnableShakeCommand.
                this.BindGameObjectToCommand<SetEnableShakeCommand>(_SetEnableShakeTarget, UserSetting.SetEnableShake);
            }

            if (_BindEnableSoundEffect) {
                this.BindToggleToProperty(_EnableSoundEffectToggle, UserSetting.EnableSoundEffectProperty);
            }

            if (_BindSetEnableSoundEffect) {
                this.BindGameObjectToCommand<SetEnableSoundEffectCommand>(_SetEnableSoundEffectTarget, UserSetting.SetEnableSoundEffect);
            }
        }

        public virtual void ExecuteSetEnableSoundEffect() {
            // Parameterless variants build a fresh command with only Sender set, for callers that
            // have no command of their own.
            UserSetting.SetEnableSoundEffect.OnNext(new SetEnableSoundEffectCommand() { Sender = UserSetting,  });
        }

        public virtual void ExecuteSetEnableShake() {
            UserSetting.SetEnableShake.OnNext(new SetEnableShakeCommand() { Sender = UserSetting,  });
        }

        public virtual void ExecuteSetEnableSoundEffect(SetEnableSoundEffectCommand command) {
            // Any Sender the caller set is replaced with this view's model before publishing.
            command.Sender = UserSetting;
            UserSetting.SetEnableSoundEffect.OnNext(command);
        }

        public virtual void ExecuteSetEnableShake(SetEnableShakeCommand command) {
            command.Sender = UserSetting;
            UserSetting.SetEnableShake.OnNext(command);
        }
    }
}
