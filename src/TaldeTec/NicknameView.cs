using uFrame.MVVM.ViewModels;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// Shows the user's nickname and reloads it on request.
    /// </summary>
    public class NicknameView : NicknameViewBase
    {
        public NicknameView()
        {
        }

        /// <summary>
        /// Asks the controller for the nickname again; does nothing before the view is bound.
        /// </summary>
        public void RefreshData()
        {
            if (!IsBound) return;
            ExecuteGetNickname();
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
