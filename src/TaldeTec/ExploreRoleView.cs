/*
 * View that copies explore-id changes into its view model and then runs that model's id-change
 * command.
 */
using uFrame.MVVM.Views;
using uFrame.Kernel;
using UniRx;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TaldeTec
{
    public class ExploreRoleView : ExploreRoleViewBase
    {
        ExploreARViewModel _vm;
        public ExploreRoleView() : base()
        {
        }
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
            // Null when the bound model is not an ExploreARViewModel.
            _vm = model as ExploreARViewModel;
        }
        public override void Bind()
        {
            base.Bind();
        }

        public override void ExploreIdChanged(string arg1)
        {
            base.ExploreIdChanged(arg1);
            // The id is copied before ExecuteIdChange so that the command sees the new value.
            _vm.ExploreId = arg1;
            _vm.ExecuteIdChange();
        }
    }
}
