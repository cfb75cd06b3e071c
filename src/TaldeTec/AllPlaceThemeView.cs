/*
 * Specializes the all-place-theme view: each item view is cloned from the AllPlaceItemObj game
 * object, removed item views are destroyed, and a nonzero RouteId triggers a Refresh.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using uFrame.IOC;
using UniRx;


namespace TaldeTec {
    public class AllPlaceThemeView : AllPlaceThemeViewBase {
        
        public override ViewBase PlaceThemeItemsCreateView(ViewModel viewModel) {
            // The AllPlaceItemObj game object serves as the template; when the new view carries
            // creation event data, that event is published.
            var result = this.InstantiateView(AllPlaceItemObj.gameObject, viewModel);
            if (result.CreateEventData.HasValue) {
                this.Publish(result.CreateEventData.Value);
            }

            // 非表示になってるので明示的に表示
            result.gameObject.SetActive(true);
            return result;
        }
        public override void PlaceThemeItemsAdded(ViewBase view) { }
        public override void PlaceThemeItemsRemoved(ViewBase view) {
            base.PlaceThemeItemsRemoved(view);
            // Destroying the game object is what takes the item off the screen when it leaves the
            // collection.
            Destroy(view.gameObject);
        }
        #region Binding functions

        #endregion
        public override void RouteIdChanged(int arg1) {
            if (arg1 == 0) return; // 値が変更後のものだった時のみロード
            ExecuteRefresh();
        }

        protected override void InitializeViewModel(ViewModel model) {
            // The route the controller gave the new model (from the screen's args) is kept, not the inspector's 0.
            _RouteId = ((AllPlaceThemeGuiViewModel)model).RouteId;
            // The field now equals the model's RouteId, so the base method's write back leaves the
            // model's route unchanged.
            base.InitializeViewModel(model);
        }
        
        public override void Bind() {
            base.Bind();
        }
    }
}
