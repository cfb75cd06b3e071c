/*
 * Unity view that binds an UpdatePasswordViewModel to old and new password input fields and
 * publishes its UpdatePassword command. InitializeViewModel copies the serialized _NewPassword and
 * _OldPassword strings into the model. Bind then links each input field to its property when that
 * field's toggle is true. Both ExecuteUpdatePassword overloads send through the model's signal
 * with Sender set to the bound model, so handlers can tell which model raised the command.
 */
namespace TaldeTec {
    using System;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Views;
    using uFrame.MVVM.Attributes;
    using UniRx;
    using UnityEngine;
    using uFrame.MVVM.ViewModels;
    using UnityEngine.UI;
    using UnityEngine.Serialization;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM.Services;
    
    
    public class UpdatePasswordViewBase : ViewBase {
        
        /// <summary>
        /// Seed for the model's NewPassword, applied once in InitializeViewModel.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector()]
        public string _NewPassword;
        
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        [SerializeField()]
        public string _OldPassword;
        
        [UFGroup("OldPassword")]
        [SerializeField()]
        [HideInInspector()]
        [FormerlySerializedAs("_OldPasswordinput")]
        protected InputField _OldPasswordInput;
        
        [UFGroup("NewPassword")]
        [HideInInspector()]
        [SerializeField()]
        [FormerlySerializedAs("_NewPasswordinput")]
        protected InputField _NewPasswordInput;
        
        /// <summary>
        /// When false, Bind makes no link between _OldPasswordInput and OldPasswordProperty.
        /// </summary>
        [HideInInspector()]
        [UFToggleGroup("OldPassword")]
        public bool _BindOldPassword = true;
        
        [UFToggleGroup("NewPassword")]
        [HideInInspector()]
        public bool _BindNewPassword = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(UpdatePasswordViewModel);
            }
        }
        
        public UpdatePasswordViewModel UpdatePassword {
            get {
                return ((UpdatePasswordViewModel)(ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            // The cast throws if the model is not an UpdatePasswordViewModel.
            UpdatePasswordViewModel modelT = ((UpdatePasswordViewModel)(model));
            modelT.NewPassword = this._NewPassword;
            modelT.OldPassword = this._OldPassword;
        }
        
        public override void Bind() {
            base.Bind();
            if (this._BindOldPassword) {
                this.BindInputFieldToProperty(this._OldPasswordInput, this.UpdatePassword.OldPasswordProperty);
            }
            if (this._BindNewPassword) {
                this.BindInputFieldToProperty(this._NewPasswordInput, this.UpdatePassword.NewPasswordProperty);
            }
        }
        
        public virtual void ExecuteUpdatePassword() {
            // Unlike the view model's own ExecuteUpdatePassword, this sets Sender on the new
            // command.
            UpdatePassword.UpdatePassword.OnNext(new UpdatePasswordCommand() {
                    Sender = this.UpdatePassword});
        }
        
        public virtual void ExecuteUpdatePassword(UpdatePasswordCommand command) {
            // Replaces whatever Sender the caller set.
            command.Sender = this.UpdatePassword;
            UpdatePassword.UpdatePassword.OnNext(command);
        }
    }
}
