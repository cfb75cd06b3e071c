/*
 * View for the login screen that runs OpenReset once binding finishes. OpenReset returns at once
 * when the view is not bound and otherwise calls ForbidAction; ForbidAction and StartAction have
 * empty bodies, so these calls have no effect.
 */
namespace TaldeTec {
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
    
    
    public class LoginView : LoginViewBase {
        
        public override void Bind() {
            base.Bind();
        }
        
        public override void AfterBind() {
            base.AfterBind();
            this.OpenReset();
        }
        
        public void OpenReset() {
            // Lets OpenReset be called at any time; without a binding it does nothing.
            if (!this.IsBound) {
                return;
            }
            this.ForbidAction();
        }
        
        private void ForbidAction() {
        }
        
        public void StartAction() {
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
        }
    }
}
