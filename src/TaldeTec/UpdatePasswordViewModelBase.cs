/*
 * View model holding the old and new password strings and the UpdatePassword command signal. Bind
 * creates the signal and both reactive properties; until it runs, the backing properties are null,
 * so the string accessors and Read depend on Bind having run first. Read and Write move both
 * strings through a serializer stream under the keys NewPassword and OldPassword. FillCommands and
 * FillProperties describe the command and the two properties to the base class.
 */
namespace TaldeTec {
    using System.Collections.Generic;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using UniRx;
    using UnityEngine;
    
    
    public class UpdatePasswordViewModelBase : ViewModel {
        
        private P<string> _NewPasswordProperty;
        
        private P<string> _OldPasswordProperty;
        
        private Signal<UpdatePasswordCommand> _UpdatePassword;
        
        public UpdatePasswordViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual P<string> NewPasswordProperty {
            get {
                return this._NewPasswordProperty;
            }
            set {
                this._NewPasswordProperty = value;
            }
        }
        
        public virtual P<string> OldPasswordProperty {
            get {
                return this._OldPasswordProperty;
            }
            set {
                this._OldPasswordProperty = value;
            }
        }
        
        /// <summary>
        /// Delegates to NewPasswordProperty.Value, so both get and set throw NullReferenceException
        /// before Bind has created the property.
        /// </summary>
        public virtual string NewPassword {
            get {
                return this.NewPasswordProperty.Value;
            }
            set {
                this.NewPasswordProperty.Value = value;
            }
        }
        
        public virtual string OldPassword {
            get {
                return this.OldPasswordProperty.Value;
            }
            set {
                this.OldPasswordProperty.Value = value;
            }
        }
        
        public virtual Signal<UpdatePasswordCommand> UpdatePassword {
            get {
                return this._UpdatePassword;
            }
            set {
                this._UpdatePassword = value;
            }
        }
        
        public override void Bind() {
            base.Bind();
            // The signal is assigned through its virtual setter, but the two properties go
            // straight into their fields, so an override of the NewPasswordProperty or
            // OldPasswordProperty setter is not called here.
            this.UpdatePassword = new Signal<UpdatePasswordCommand>(this);
            this._NewPasswordProperty = new P<string>(this, "NewPassword");
            this._OldPasswordProperty = new P<string>(this, "OldPassword");
        }
        
        public virtual void ExecuteUpdatePassword() {
            // The Sender of this new command is left unset.
            this.UpdatePassword.OnNext(new UpdatePasswordCommand());
        }
        
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            // These keys must match the ones Write uses, or a save and load round trip loses the
            // value.
            this.NewPassword = stream.DeserializeString("NewPassword");
            this.OldPassword = stream.DeserializeString("OldPassword");
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString("NewPassword", this.NewPassword);
            stream.SerializeString("OldPassword", this.OldPassword);
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // ParameterType void records that this command takes no argument.
            list.Add(new ViewModelCommandInfo("UpdatePassword", this.UpdatePassword) {
                        ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._NewPasswordProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._OldPasswordProperty, false, false, false, false));
        }
    }
}
