/*
 * Unity view that binds a SetPasswordViewModel to two password input fields and sends its
 * SetPassword command. InitializeViewModel writes the serialized _Password1 and _Password2 values
 * into the model. After that, Bind attaches _Password1Input and _Password2Input to
 * Password1Property and Password2Property, each only if its toggle is true. The ExecuteSetPassword
 * overloads publish on the model's SetPassword signal with Sender set to the bound model, reached
 * through the SetPassword property's cast of ViewModelObject.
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
    
    
    public class SetPasswordViewBase : ViewBase {
        
        /// <summary>
        /// Seed value for Password1; InitializeViewModel writes it into the model's Password1
        /// whatever it holds, including an empty or null string.
        /// </summary>
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        [SerializeField()]
        public string _Password1;
        
        [SerializeField()]
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        public string _Password2;
        
        [SerializeField()]
        [HideInInspector()]
        [UFGroup("Password1")]
        [FormerlySerializedAs("_Password1input")]
        protected InputField _Password1Input;
        
        /// <summary>
        /// FormerlySerializedAs maps data saved as _Password2input onto this field.
        /// </summary>
        [UFGroup("Password2")]
        [HideInInspector()]
        [SerializeField()]
        [FormerlySerializedAs("_Password2input")]
        protected InputField _Password2Input;
        
        [UFToggleGroup("Password1")]
        [HideInInspector()]
        public bool _BindPassword1 = true;
        
        [HideInInspector()]
        [UFToggleGroup("Password2")]
        public bool _BindPassword2 = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(SetPasswordViewModel);
            }
        }
        
        /// <summary>
        /// Null when no model is bound; a model of another type makes the cast throw.
        /// </summary>
        public SetPasswordViewModel SetPassword {
            get {
                return ((SetPasswordViewModel)(ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            SetPasswordViewModel modelT = ((SetPasswordViewModel)(model));
            modelT.Password1 = this._Password1;
            modelT.Password2 = this._Password2;
        }
        
        public override void Bind() {
            base.Bind();
            if (this._BindPassword1) {
                this.BindInputFieldToProperty(this._Password1Input, this.SetPassword.Password1Property);
            }
            if (this._BindPassword2) {
                this.BindInputFieldToProperty(this._Password2Input, this.SetPassword.Password2Property);
            }
        }
        
        public virtual void ExecuteSetPassword() {
            // Builds a fresh command on each call, so no command object is shared between sends.
            SetPassword.SetPassword.OnNext(new SetPasswordCommand() {
                    Sender = this.SetPassword});
        }
        
        public virtual void ExecuteSetPassword(SetPasswordCommand command) {
            command.Sender = this.SetPassword;
            SetPassword.SetPassword.OnNext(command);
        }
    }
}
