/*
 * View for setting a password; both overrides only call SetPasswordViewBase, which seeds Password1
 * and Password2 into the model and binds their input fields.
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
    
    
    public class SetPasswordView : SetPasswordViewBase {
        
        public override void Bind() {
            base.Bind();
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
        }
    }
}
