/*
 * Holds a single string value, UserGrade, and one parameterless signal, GetUserGrade. Bind creates
 * both, so UserGrade and ExecuteGetUserGrade throw NullReferenceException before Bind.
 * ExecuteGetUserGrade sends a new GetUserGradeCommand for subscribers to handle, and Read and
 * Write persist UserGrade under the key "UserGrade".
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
namespace TaldeTec{
public partial class UserCenterGradeViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
        
        /// <summary>
        /// Null until Bind assigns it; the UserGrade accessor dereferences it without a check.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _UserGradeProperty;
        
        private uFrame.MVVM.ViewModels.Signal<GetUserGradeCommand> _GetUserGrade;
        
        #region "用户段位"
        public UserCenterGradeViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> UserGradeProperty {
            get {
                return _UserGradeProperty;
            }
            set {
                _UserGradeProperty = value;
            }
        }
        
        /// <summary>
        /// 用户段位
        /// </summary>
        public virtual string UserGrade {
            get {
                return UserGradeProperty.Value;
            }
            set {
                UserGradeProperty.Value = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<GetUserGradeCommand> GetUserGrade {
            get {
                return _GetUserGrade;
            }
            set {
                _GetUserGrade = value;
            }
        }
        #endregion
        #region "Initialize"
        public override void Bind() {
            base.Bind();
            this.GetUserGrade = new uFrame.MVVM.ViewModels.Signal<GetUserGradeCommand>(this);
            // The name "UserGrade" matches both the accessor and the serialization key.
            this._UserGradeProperty = new uFrame.MVVM.ViewModels.P<string>(this, "UserGrade");
        }
        #endregion
        #region "Commands"
        /// <summary>
        /// Sends a new GetUserGradeCommand with no data; apart from Read, nothing in this class
        /// sets UserGrade.
        /// </summary>
        public virtual void ExecuteGetUserGrade() {
            GetUserGrade.OnNext(new GetUserGradeCommand());
        }
        #endregion
        #region "Serialization"
        /// <summary>
        /// Assigns through UserGrade, so the property object must already exist from Bind.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.UserGrade = stream.DeserializeString("UserGrade");
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString("UserGrade", this.UserGrade);
        }
        #endregion
        
        /// <summary>
        /// ParameterType typeof(void) reflects that the command is sent with no argument.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("GetUserGrade", this.GetUserGrade) {
                        ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// Registers the one backing property object with the same four false flags used by every
        /// view model in these files.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._UserGradeProperty, false, false, false, false));
        }
    }
}
