/*
 * Extends the generated grade-record list view. It instantiates and shows a child view for each
 * record model the base asks for, and destroys child views when they are removed. It also forwards
 * the index, the record count and the empty flag to scene objects.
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
    public class MyGradeRecordView : MyGradeRecordViewBase {

        public override ViewBase OneGradeRecordsCreateView(ViewModel viewModel) 
        {

            // MyGradeRecordObj's GameObject is the template for each child view. SetActive(true)
            // below makes each copy visible even when the template itself is kept inactive.
            ViewBase viewBase = InstantiateView(this.MyGradeRecordObj.gameObject, viewModel);
            if(viewBase.CreateEventData != null) 
            { 
                this.Publish(viewBase.CreateEventData.Value); 
            }                 
            viewBase.gameObject.gameObject.SetActive(true); 
            return viewBase;
        }

        /// <summary>
        /// Empty override, so adding a record does nothing beyond what OneGradeRecordsCreateView
        /// already did.
        /// </summary>
        public override void OneGradeRecordsAdded(ViewBase view)
        {
        }

        public override void OneGradeRecordsRemoved(ViewBase view)
        {           
            // Runs the base handling first, then destroys the GameObject so the removed record
            // leaves the scene.
            base.OneGradeRecordsRemoved(view);     
            Destroy(view.gameObject);
        }

        public override void CurrentIndexChanged(int arg1)
        {
           // The index and the count both go to the same RecordCountText, through SetText and
           // SetCount respectively.
           this.RecordCountText.SetText(arg1);
        }

        public override void RecordCountChanged(int arg1)
        {
           this.RecordCountText.SetCount(arg1);
        }

        public override void IsNullChanged(bool arg1)
        {
            // A true flag shows RecordNullObj and false hides it.
            this.RecordNullObj.gameObject.SetActive(arg1);
        }

        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
        }
        
        public override void Bind() {
            base.Bind();
        }
    }
}
