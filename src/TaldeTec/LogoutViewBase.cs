/*
 * Unity view that connects a LogoutViewModel's Logout command to a scene GameObject and to calls
 * from code. Bind links _LogoutTarget to the Logout signal when _BindLogout is true. Both
 * ExecuteLogout overloads publish a LogoutCommand whose Sender is the bound model. No model
 * properties are seeded, so InitializeViewModel only runs the base step.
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
    
    
    public class LogoutViewBase : ViewBase {
        
        [UnityEngine.SerializeField()]
        [FormerlySerializedAs("_Logouttarget")]
        [UFGroup("Logout")]
        [HideInInspector()]
        protected GameObject _LogoutTarget;
        
        /// <summary>
        /// When false, Bind skips linking _LogoutTarget, which leaves the ExecuteLogout overloads
        /// to raise the command.
        /// </summary>
        [HideInInspector()]
        [UFToggleGroup("Logout")]
        public bool _BindLogout = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(LogoutViewModel);
            }
        }
        
        public LogoutViewModel Logout {
            get {
                return ((LogoutViewModel)(ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
        }
        
        public override void Bind() {
            base.Bind();
            if (this._BindLogout) {
                this.BindGameObjectToCommand<LogoutCommand>(this._LogoutTarget, this.Logout.Logout);
            }
        }
        
        public virtual void ExecuteLogout() {
            Logout.Logout.OnNext(new LogoutCommand() {
                    Sender = this.Logout});
        }
        
        public virtual void ExecuteLogout(LogoutCommand command) {
            // Replaces any existing Sender, so handlers see this view's model.
            command.Sender = this.Logout;
            Logout.Logout.OnNext(command);
        }
    }
}
