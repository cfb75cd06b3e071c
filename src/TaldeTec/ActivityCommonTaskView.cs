/*
 * Creates each common-task entry by cloning the ActivityCommonTaskObj template, publishes the
 * clone's creation event, and destroys the entry's game object when it is removed from the list.
 */
namespace TaldeTec {
    using UniRx;
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Views;
    
    
    public class ActivityCommonTaskView : ActivityCommonTaskViewBase {
        
        public override ViewBase CommonTasksCreateView(ViewModel viewModel) {
            var view = this.InstantiateView(this.ActivityCommonTaskObj.gameObject, viewModel);
            if (view.CreateEventData.HasValue) {
                // The event is published only when the new view carries creation data.
                this.Publish(view.CreateEventData.Value);
            }
            view.gameObject.SetActive(true);
            return view;
        }
        
        public override void CommonTasksAdded(ViewBase view) {
        }
        
        public override void CommonTasksRemoved(ViewBase view) {
            base.CommonTasksRemoved(view);
            // The base hook runs before the object is destroyed, so base logic can still use the
            // view.
            Destroy(view.gameObject);
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
            base.InitializeViewModel(model);
        }
        
        public override void Bind() {
            base.Bind();
        }
    }
}
