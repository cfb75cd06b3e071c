using uFrame.MVVM.ViewModels;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// Shows the user's grade and reloads it on request.
    /// </summary>
    public class UserGradeView : UserGradeViewBase
    {
        public UserGradeView()
        {
        }

        /// <summary>
        /// Asks the controller for the grade again; does nothing before the view is bound.
        /// </summary>
        public void RefreshData()
        {
            if (!IsBound) return;
            ExecuteGetUserGrade();
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }

        /// <summary>
        /// A screen refreshes its views while they are still unbound on its first opening, so the view asks once bound.
        /// </summary>
        public override void AfterBind()
        {
            base.AfterBind();
            RefreshData();
        }
    }
}
