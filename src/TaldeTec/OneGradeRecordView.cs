/*
 * Hand-editable subclass of OneGradeRecordViewBase. Both overrides only call the base, so the
 * inspector values are copied into the model and the three text bindings run unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using UniRx;
using UnityEngine.SceneManagement;
using uFrame.MVVM.Attributes;
using uFrame.Json;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

namespace TaldeTec {
    public class OneGradeRecordView : OneGradeRecordViewBase {

        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
        }
        
        public override void Bind() {
            base.Bind();
        }
    }
}
