/*
 * View for logout; its Bind and InitializeViewModel overrides only defer to LogoutViewBase, which
 * links the logout target object to the model's Logout command.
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
    
    
    public class LogoutView : LogoutViewBase {
        
        public override void Bind() {
            base.Bind();
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
        }
    }
}
