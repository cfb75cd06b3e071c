using uFrame.MVVM.ViewModels;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// Shows the user's icon through its UserIconImage and reloads it on request.
    /// </summary>
    public class UserIconView : UserIconViewBase
    {
        public UserIconView()
        {
        }

        public override void UserIconChanged(Texture2D arg1)
        {
            UserIconImage.ChangeIcon();
        }

        /// <summary>
        /// Asks the controller for the icon again; does nothing before the view is bound.
        /// </summary>
        public void RefreshData()
        {
            if (!IsBound) return;
            ExecuteGetUserIcon();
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
