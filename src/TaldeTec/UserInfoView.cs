/*
 * Pushes each new nick from the bound user-info view model into UserNicknameText.SetName;
 * initialisation and Bind only defer to the base.
 */
using uFrame.MVVM.ViewModels;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// Shows the user's nickname through its UserNicknameText.
    /// </summary>
    public class UserInfoView : UserInfoViewBase
    {
        public UserInfoView()
        {
        }

        public override void UserNickChanged(string arg1)
        {
            UserNicknameText.SetName(arg1);
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }
    }
}
