/*
 * Holds the user's icon as a Texture2D value and three parameterless signals for changing, setting
 * and getting it. Bind creates all of them, so the UserIcon accessor and the Execute methods
 * depend on Bind having run. Each Execute method sends a new command object for subscribers to act
 * on. Read and Write only call their base versions, so this class does not persist the icon
 * texture.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
namespace TaldeTec{
public partial class UserIconViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
        
        /// <summary>
        /// Holds a UnityEngine.Texture2D reference. Unlike the string and bool values of the other
        /// view models, it has no serialization key.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> _UserIconProperty;
        
        /// <summary>
        /// There are three separate signals, but the commands carry no texture, because each
        /// Execute method constructs its command with no arguments.
        /// </summary>
        private uFrame.MVVM.ViewModels.Signal<ChangeUserIconCommand> _ChangeUserIcon;
        
        private uFrame.MVVM.ViewModels.Signal<SetUserIconCommand> _SetUserIcon;
        
        private uFrame.MVVM.ViewModels.Signal<GetUserIconCommand> _GetUserIcon;
        
        #region "用户头像"
        public UserIconViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> UserIconProperty {
            get {
                return _UserIconProperty;
            }
            set {
                _UserIconProperty = value;
            }
        }
        
        /// <summary>
        /// 用户头像
        /// </summary>
        public virtual UnityEngine.Texture2D UserIcon {
            // Throws NullReferenceException if read before Bind creates UserIconProperty.
            get {
                return UserIconProperty.Value;
            }
            set {
                UserIconProperty.Value = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<ChangeUserIconCommand> ChangeUserIcon {
            get {
                return _ChangeUserIcon;
            }
            set {
                _ChangeUserIcon = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<SetUserIconCommand> SetUserIcon {
            get {
                return _SetUserIcon;
            }
            set {
                _SetUserIcon = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<GetUserIconCommand> GetUserIcon {
            get {
                return _GetUserIcon;
            }
            set {
                _GetUserIcon = value;
            }
        }
        #endregion
        #region "Initialize"
        public override void Bind() {
            base.Bind();
            this.ChangeUserIcon = new uFrame.MVVM.ViewModels.Signal<ChangeUserIconCommand>(this);
            this.SetUserIcon = new uFrame.MVVM.ViewModels.Signal<SetUserIconCommand>(this);
            this.GetUserIcon = new uFrame.MVVM.ViewModels.Signal<GetUserIconCommand>(this);
            // Named "UserIcon" to match the accessor, though no Read or Write call uses that name
            // here.
            this._UserIconProperty = new uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D>(this, "UserIcon");
        }
        #endregion
        #region "Commands"
        /// <summary>
        /// Sends a new ChangeUserIconCommand without data; UserIcon is not touched here.
        /// </summary>
        public virtual void ExecuteChangeUserIcon() {
            ChangeUserIcon.OnNext(new ChangeUserIconCommand());
        }
        
        /// <summary>
        /// Same pattern for SetUserIconCommand.
        /// </summary>
        public virtual void ExecuteSetUserIcon() {
            SetUserIcon.OnNext(new SetUserIconCommand());
        }
        
        /// <summary>
        /// Same pattern for GetUserIconCommand.
        /// </summary>
        public virtual void ExecuteGetUserIcon() {
            GetUserIcon.OnNext(new GetUserIconCommand());
        }
        #endregion
        #region "Serialization"
        /// <summary>
        /// Adds nothing beyond base.Read, so after a restore UserIcon keeps its current value.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
        }
        #endregion
        
        /// <summary>
        /// Registers the three signals after the base entries, each with ParameterType
        /// typeof(void).
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("ChangeUserIcon", this.ChangeUserIcon) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("SetUserIcon", this.SetUserIcon) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("GetUserIcon", this.GetUserIcon) {
                        ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// The texture property is still reported to the base ViewModel even though it is not
        /// serialized.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._UserIconProperty, false, false, false, false));
        }
    }
}
