/*
 * Specializes the theme atlas view: item views are cloned from the ThemeAtlasObj game object and
 * activated, removed ones are destroyed, and a nonzero RouteId triggers a Refresh.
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
    public class ThemeAtlasView : ThemeAtlasViewBase {

        public override void RouteIdChanged(int arg1) {
            // Zero is treated as no route yet, so no Refresh is sent for it.
            if (arg1 == 0) return;

            ExecuteRefresh();
        }

        public override ViewBase ThemeAtlasItemsCreateView(ViewModel viewModel) {
            // ThemeAtlasObj's game object is the template; creation event data, when present, is
            // published.
            var result = this.InstantiateView(ThemeAtlasObj.gameObject, viewModel);
            if(result.CreateEventData.HasValue)
            {
                this.Publish(result.CreateEventData.Value);
            }

            // 非表示になってるので明示的に表示
            result.gameObject.SetActive(true);
            return result;
        }
        public override void ThemeAtlasItemsAdded(ViewBase view) { }
        public override void ThemeAtlasItemsRemoved(ViewBase view) {
            base.ThemeAtlasItemsRemoved(view);
            // Destroying the game object takes the item off the screen when it leaves the
            // collection.
            Destroy(view.gameObject);
        }
        #region Binding functions

        #endregion
        protected override void InitializeViewModel(ViewModel model) {
            // The route the controller gave the new model (from the screen's args) is kept, not the inspector's 0.
            _RouteId = ((ThemeAtlasGuiViewModel)model).RouteId;
            // The field now equals the model's RouteId, so the base method's write back leaves the
            // model unchanged.
            base.InitializeViewModel(model);
        }
        
        public override void Bind() {
            base.Bind();
        }
    }
}
