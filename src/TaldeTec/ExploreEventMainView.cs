using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// View for the exploration point screen. A change to FreshView pushes the inspector ids into
    /// the view model and starts a refresh.
    /// </summary>
    public class ExploreEventMainView : ExploreEventMainViewBase
    {
        private ExploreEventMainViewModel _vm;
        public override void FreshViewChanged(string arg1)
        {
            base.FreshViewChanged(arg1);
            // Both ids are assigned before ExecuteRefreshEvent because the controller reads them
            // from the view model when the command runs.
            _vm.ExploreId = _ExploreId;
            _vm.RouteId = _RouteId;
            _vm.ExecuteRefreshEvent();
        }
        /// <summary>
        /// Keeps a typed reference to the view model once it has been initialized.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
            // This is an as-cast, so _vm is null if any other view model type is bound.
            _vm = model as ExploreEventMainViewModel;
        }

        /// <summary>
        /// Binds the appropriate actions to all events in the view model
        /// </summary>
        public override void Bind()
        {
            base.Bind();
        }
    }
}
