/*
 * View for the login-by-code screen; Bind and InitializeViewModel only call the
 * LoginByCodeViewBase versions, so all its behaviour comes from there, where the input fields are
 * bound and the view model is seeded.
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
    
    
    public class LoginByCodeView : LoginByCodeViewBase {
        
        public override void Bind() {
            base.Bind();
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
        }
    }
}
