/*
 * Unity view that connects a ThirdLoginViewModel's three login commands, LoginQQ, LoginWEIBO and
 * LoginWX, to scene GameObjects and to calls from code. Bind checks one toggle per command, and
 * for each true toggle it binds the target GameObject to the matching signal with
 * BindGameObjectToCommand. Each command has two Execute overloads: one publishes a new command and
 * the other publishes the command it is given. Both set Sender to the bound model. The view keeps
 * no model properties, so InitializeViewModel only runs the base step.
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
    
    
    public class ThirdLoginViewBase : ViewBase {
        
        /// <summary>
        /// Bind links this object to the LoginQQ signal when _BindLoginQQ is true;
        /// FormerlySerializedAs loads data saved as _LoginQQtarget.
        /// </summary>
        [UnityEngine.SerializeField()]
        [FormerlySerializedAs("_LoginQQtarget")]
        [UFGroup("LoginQQ")]
        [UnityEngine.HideInInspector()]
        protected GameObject _LoginQQTarget;
        
        [UFGroup("LoginWEIBO")]
        [UnityEngine.SerializeField()]
        [FormerlySerializedAs("_LoginWEIBOtarget")]
        [UnityEngine.HideInInspector()]
        protected GameObject _LoginWEIBOTarget;
        
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UFGroup("LoginWX")]
        [FormerlySerializedAs("_LoginWXtarget")]
        protected GameObject _LoginWXTarget;
        
        /// <summary>
        /// The three _Bind toggles are independent, so any mix of the targets can be left unbound.
        /// </summary>
        [UFToggleGroup("LoginQQ")]
        [HideInInspector()]
        public bool _BindLoginQQ = true;
        
        [HideInInspector()]
        [UFToggleGroup("LoginWEIBO")]
        public bool _BindLoginWEIBO = true;
        
        [UFToggleGroup("LoginWX")]
        [HideInInspector()]
        public bool _BindLoginWX = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(ThirdLoginViewModel);
            }
        }
        
        /// <summary>
        /// Every Execute method reads the model through this cast, so calling one with no bound
        /// model throws NullReferenceException when it reaches the null model.
        /// </summary>
        public ThirdLoginViewModel ThirdLogin {
            get {
                return ((ThirdLoginViewModel)(ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
        }
        
        public override void Bind() {
            base.Bind();
            if (this._BindLoginQQ) {
                this.BindGameObjectToCommand<LoginQQCommand>(this._LoginQQTarget, this.ThirdLogin.LoginQQ);
            }
            if (this._BindLoginWEIBO) {
                this.BindGameObjectToCommand<LoginWEIBOCommand>(this._LoginWEIBOTarget, this.ThirdLogin.LoginWEIBO);
            }
            if (this._BindLoginWX) {
                this.BindGameObjectToCommand<LoginWXCommand>(this._LoginWXTarget, this.ThirdLogin.LoginWX);
            }
        }
        
        public virtual void ExecuteLoginWX() {
            ThirdLogin.LoginWX.OnNext(new LoginWXCommand() {
                    Sender = this.ThirdLogin});
        }
        
        public virtual void ExecuteLoginWEIBO() {
            ThirdLogin.LoginWEIBO.OnNext(new LoginWEIBOCommand() {
                    Sender = this.ThirdLogin});
        }
        
        public virtual void ExecuteLoginQQ() {
            ThirdLogin.LoginQQ.OnNext(new LoginQQCommand() {
                    Sender = this.ThirdLogin});
        }
        
        public virtual void ExecuteLoginWX(LoginWXCommand command) {
            // Sender is overwritten before publishing, so the command always carries this view's
            // model rather than one the caller chose.
            command.Sender = this.ThirdLogin;
            ThirdLogin.LoginWX.OnNext(command);
        }
        
        public virtual void ExecuteLoginWEIBO(LoginWEIBOCommand command) {
            command.Sender = this.ThirdLogin;
            ThirdLogin.LoginWEIBO.OnNext(command);
        }
        
        public virtual void ExecuteLoginQQ(LoginQQCommand command) {
            command.Sender = this.ThirdLogin;
            ThirdLogin.LoginQQ.OnNext(command);
        }
    }
}
