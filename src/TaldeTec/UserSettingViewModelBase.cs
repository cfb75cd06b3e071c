/*
 * Holds two on/off settings, EnableShake and EnableSoundEffect, as bool values, with one
 * parameterless signal for each. Bind creates the signals and property objects, so the accessors
 * and Execute methods need Bind to have run first. The Execute methods send empty commands and do
 * not change the bools themselves. Read and Write persist both flags under keys equal to their
 * property names.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
namespace TaldeTec{
public partial class UserSettingViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
        
        /// <summary>
        /// Backing field for the shake flag; null until Bind.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<bool> _EnableShakeProperty;
        
        private uFrame.MVVM.ViewModels.P<bool> _EnableSoundEffectProperty;
        
        /// <summary>
        /// Signals are declared sound-first while the properties are shake-first. The signal order
        /// carries through to Bind and FillCommands.
        /// </summary>
        private uFrame.MVVM.ViewModels.Signal<SetEnableSoundEffectCommand> _SetEnableSoundEffect;
        
        private uFrame.MVVM.ViewModels.Signal<SetEnableShakeCommand> _SetEnableShake;
        
        #region "个人中心设置"
        /// <summary>
        /// Only forwards the aggregator; neither setting has a property object until Bind.
        /// </summary>
        public UserSettingViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual uFrame.MVVM.ViewModels.P<bool> EnableShakeProperty {
            get {
                return _EnableShakeProperty;
            }
            set {
                _EnableShakeProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<bool> EnableSoundEffectProperty {
            get {
                return _EnableSoundEffectProperty;
            }
            set {
                _EnableSoundEffectProperty = value;
            }
        }
        
        /// <summary>
        /// 是否开启震动
        /// </summary>
        public virtual bool EnableShake {
            // Dereferences EnableShakeProperty, throwing NullReferenceException before Bind.
            get {
                return EnableShakeProperty.Value;
            }
            set {
                // Setting this writes into the P<bool> but does not send SetEnableShake, so
                // subscribers to that signal see nothing.
                EnableShakeProperty.Value = value;
            }
        }
        
        /// <summary>
        /// 是否开启音效
        /// </summary>
        public virtual bool EnableSoundEffect {
            get {
                return EnableSoundEffectProperty.Value;
            }
            set {
                EnableSoundEffectProperty.Value = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<SetEnableSoundEffectCommand> SetEnableSoundEffect {
            get {
                return _SetEnableSoundEffect;
            }
            set {
                _SetEnableSoundEffect = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<SetEnableShakeCommand> SetEnableShake {
            get {
                return _SetEnableShake;
            }
            set {
                _SetEnableShake = value;
            }
        }
        #endregion
        #region "Initialize"
        /// <summary>
        /// Calls base.Bind first, then creates the two signals and the two bool property objects
        /// named after their accessors.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this.SetEnableSoundEffect = new uFrame.MVVM.ViewModels.Signal<SetEnableSoundEffectCommand>(this);
            this.SetEnableShake = new uFrame.MVVM.ViewModels.Signal<SetEnableShakeCommand>(this);
            // The names "EnableShake" and "EnableSoundEffect" match the keys used in Read and
            // Write.
            this._EnableShakeProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "EnableShake");
            this._EnableSoundEffectProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "EnableSoundEffect");
        }
        #endregion
        #region "Commands"
        /// <summary>
        /// Sends a new SetEnableSoundEffectCommand with no value, so the command built here does
        /// not carry the desired on/off state.
        /// </summary>
        public virtual void ExecuteSetEnableSoundEffect() {
            SetEnableSoundEffect.OnNext(new SetEnableSoundEffectCommand());
        }
        
        /// <summary>
        /// Same pattern for SetEnableShakeCommand.
        /// </summary>
        public virtual void ExecuteSetEnableShake() {
            SetEnableShake.OnNext(new SetEnableShakeCommand());
        }
        #endregion
        #region "Serialization"
        /// <summary>
        /// Reads EnableShake before EnableSoundEffect, the same order Write uses. It assigns
        /// through the accessors, so Bind must have run.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.EnableShake = stream.DeserializeBool("EnableShake");
            this.EnableSoundEffect = stream.DeserializeBool("EnableSoundEffect");
        }
        
        /// <summary>
        /// Writes both flags after base.Write under the keys Read expects.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeBool("EnableShake", this.EnableShake);
            stream.SerializeBool("EnableSoundEffect", this.EnableSoundEffect);
        }
        #endregion
        
        /// <summary>
        /// Both entries use ParameterType typeof(void), matching the argument-free Execute methods.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("SetEnableSoundEffect", this.SetEnableSoundEffect) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("SetEnableShake", this.SetEnableShake) {
                        ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// Registers the shake property before the sound-effect property, after the base entries.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._EnableShakeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._EnableSoundEffectProperty, false, false, false, false));
        }
    }
}
