/*
 * Unity view that connects a LoginByCodeViewModel to two input fields and sends its GetCode and
 * LoginByCode commands. InitializeViewModel copies the serialized _Username and _Code strings into
 * the model. Bind then links each input field to its model property when that field's toggle is
 * on. The Execute methods publish commands on the model's signals with the model set as Sender.
 * Every member reaches the model through the LoginByCode cast of ViewModelObject, so each one
 * needs a bound LoginByCodeViewModel.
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
    
    
    public class LoginByCodeViewBase : ViewBase {
        
        /// <summary>
        /// Start value copied into the model's Username by InitializeViewModel; it is hidden in the
        /// Inspector but still serialized.
        /// </summary>
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        [SerializeField()]
        public string _Username;
        
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        [SerializeField()]
        public string _Code;
        
        /// <summary>
        /// FormerlySerializedAs lets data saved under the name _Usernameinput load into this field.
        /// </summary>
        [SerializeField()]
        [HideInInspector()]
        [UFGroup("Username")]
        [FormerlySerializedAs("_Usernameinput")]
        protected InputField _UsernameInput;
        
        [SerializeField()]
        [HideInInspector()]
        [UFGroup("Code")]
        [FormerlySerializedAs("_Codeinput")]
        protected InputField _CodeInput;
        
        /// <summary>
        /// When false, Bind leaves _UsernameInput unconnected to the Username property.
        /// </summary>
        [HideInInspector()]
        [UFToggleGroup("Username")]
        public bool _BindUsername = true;
        
        [HideInInspector()]
        [UFToggleGroup("Code")]
        public bool _BindCode = true;
        
        [SerializeField()]
        private GetCodeButton _GetCodeButton;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(LoginByCodeViewModel);
            }
        }
        
        public LoginByCodeViewModel LoginByCode {
            get {
                return ((LoginByCodeViewModel)(ViewModelObject));
            }
        }
        
        /// <summary>
        /// Returns the cached component, or on first access calls EnsureComponent on this
        /// GameObject and caches the result, so later reads skip the lookup.
        /// </summary>
        public virtual GetCodeButton GetCodeButton {
            get {
                return (_GetCodeButton ?? (_GetCodeButton = ViewBindings.EnsureComponent<GetCodeButton>(gameObject)));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            LoginByCodeViewModel modelT = ((LoginByCodeViewModel)(model));
            modelT.Username = this._Username;
            modelT.Code = this._Code;
        }
        
        public override void Bind() {
            base.Bind();
            if (this._BindUsername) {
                this.BindInputFieldToProperty(this._UsernameInput, this.LoginByCode.UsernameProperty);
            }
            if (this._BindCode) {
                this.BindInputFieldToProperty(this._CodeInput, this.LoginByCode.CodeProperty);
            }
        }
        
        public virtual void ExecuteGetCode() {
            LoginByCode.GetCode.OnNext(new GetCodeCommand() {
                    Sender = this.LoginByCode});
        }
        
        public virtual void ExecuteLoginByCode() {
            LoginByCode.LoginByCode.OnNext(new LoginByCodeCommand() {
                    Sender = this.LoginByCode});
        }
        
        public virtual void ExecuteGetCode(GetCodeCommand command) {
            // Overwrites any Sender the caller set, so the command always names this view's model.
            command.Sender = this.LoginByCode;
            LoginByCode.GetCode.OnNext(command);
        }
        
        public virtual void ExecuteLoginByCode(LoginByCodeCommand command) {
            command.Sender = this.LoginByCode;
            LoginByCode.LoginByCode.OnNext(command);
        }
    }
}
