/*
 * Unity view that binds a LoginViewModel to username and password input fields and publishes its
 * Login command. InitializeViewModel first copies the serialized _Username and _Password values
 * into the model. Bind then attaches each input field to the matching model property if its _Bind
 * toggle is true. Both ExecuteLogin overloads send through the model's Login signal with Sender
 * set to the bound model, which the Login property gets by casting ViewModelObject.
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
    
    
    public class LoginViewBase : ViewBase {
        
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        [SerializeField()]
        public string _Username;
        
        /// <summary>
        /// Seed for the model's Password, written once in InitializeViewModel.
        /// </summary>
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public string _Password;
        
        [UFGroup("Username")]
        [SerializeField()]
        [HideInInspector()]
        [FormerlySerializedAs("_Usernameinput")]
        protected InputField _UsernameInput;
        
        /// <summary>
        /// FormerlySerializedAs makes data saved as _Passwordinput load into this field.
        /// </summary>
        [UFGroup("Password")]
        [SerializeField()]
        [HideInInspector()]
        [FormerlySerializedAs("_Passwordinput")]
        protected InputField _PasswordInput;
        
        [HideInInspector()]
        [UFToggleGroup("Username")]
        public bool _BindUsername = true;
        
        [HideInInspector()]
        [UFToggleGroup("Password")]
        public bool _BindPassword = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(LoginViewModel);
            }
        }
        
        /// <summary>
        /// Returns null when no model is set and throws InvalidCastException when the model is of
        /// another type.
        /// </summary>
        public LoginViewModel Login {
            get {
                return ((LoginViewModel)(ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            LoginViewModel modelT = ((LoginViewModel)(model));
            modelT.Username = this._Username;
            modelT.Password = this._Password;
        }
        
        public override void Bind() {
            base.Bind();
            if (this._BindUsername) {
                this.BindInputFieldToProperty(this._UsernameInput, this.Login.UsernameProperty);
            }
            // With the toggle off, no binding is made between _PasswordInput and PasswordProperty.
            if (this._BindPassword) {
                this.BindInputFieldToProperty(this._PasswordInput, this.Login.PasswordProperty);
            }
        }
        
        public virtual void ExecuteLogin() {
            Login.Login.OnNext(new LoginCommand() {
                    Sender = this.Login});
        }
        
        public virtual void ExecuteLogin(LoginCommand command) {
            // Any Sender already on the command is replaced by this view's model.
            command.Sender = this.Login;
            Login.Login.OnNext(command);
        }
    }
}
