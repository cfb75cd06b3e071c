using uFrame.MVVM.ViewModels;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// The personal info form: shows the nickname through its NicknameText and reloads the info
    /// on request.
    /// </summary>
    public class EditPersonalInfoView : EditPersonalInfoViewBase
    {
        public EditPersonalInfoView()
        {
        }

        /// <summary>
        /// An empty or null nickname clears the text.
        /// </summary>
        public override void NicknameChanged(string arg1)
        {
            if (string.IsNullOrEmpty(arg1))
            {
                NicknameText.ClearNickname();
                return;
            }
            NicknameText.ShowNickname(arg1);
        }

        /// <summary>
        /// Asks the controller for the personal info again; does nothing before the view is bound.
        /// </summary>
        public void RefreshData()
        {
            if (!IsBound) return;
            ExecuteGetPersonalInfo();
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
