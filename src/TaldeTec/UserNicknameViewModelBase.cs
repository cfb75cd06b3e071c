/*
 * Holds one string value, Nickname, and one parameterless signal, GetNickname. Bind creates both,
 * so the Nickname accessor and ExecuteGetNickname fail with NullReferenceException before Bind.
 * This Nickname is a separate P<string> from the one in PersonalInfoViewModelBase, and this class
 * does not link them. Read and Write persist it under the key "Nickname".
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
namespace TaldeTec{
public partial class UserNicknameViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
        
        /// <summary>
        /// Null until Bind assigns it.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _NicknameProperty;
        
        private uFrame.MVVM.ViewModels.Signal<GetNicknameCommand> _GetNickname;
        
        #region "用户昵称"
        public UserNicknameViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> NicknameProperty {
            get {
                return _NicknameProperty;
            }
            set {
                _NicknameProperty = value;
            }
        }
        
        /// <summary>
        /// 用户昵称
        /// </summary>
        public virtual string Nickname {
            get {
                return NicknameProperty.Value;
            }
            set {
                NicknameProperty.Value = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<GetNicknameCommand> GetNickname {
            get {
                return _GetNickname;
            }
            set {
                _GetNickname = value;
            }
        }
        #endregion
        #region "Initialize"
        public override void Bind() {
            base.Bind();
            this.GetNickname = new uFrame.MVVM.ViewModels.Signal<GetNicknameCommand>(this);
            // The name "Nickname" is also the serialization key used in Read and Write.
            this._NicknameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Nickname");
        }
        #endregion
        #region "Commands"
        /// <summary>
        /// Sends a new GetNicknameCommand with no fields set. In this class, Nickname itself is
        /// only assigned by Read or by callers of the setter.
        /// </summary>
        public virtual void ExecuteGetNickname() {
            GetNickname.OnNext(new GetNicknameCommand());
        }
        #endregion
        #region "Serialization"
        /// <summary>
        /// Assigns through the accessor, so Bind must already have run.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.Nickname = stream.DeserializeString("Nickname");
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString("Nickname", this.Nickname);
        }
        #endregion
        
        /// <summary>
        /// Adds a single entry with ParameterType typeof(void), matching the argument-free
        /// ExecuteGetNickname.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("GetNickname", this.GetNickname) {
                        ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// Registers the backing property object after the base entries.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._NicknameProperty, false, false, false, false));
        }
    }
}
