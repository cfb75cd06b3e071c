/*
 * Fills the user info view model with a nickname, a signature and a formatted user id fetched from
 * UserInfoService. Setup subscribes to login, logout and personal info change events, each of
 * which reloads through the view model stored by InitializeUserInfo; loading is skipped until that
 * view model exists.
 */
using UnityEngine;
using uFrame.MVVM.Services;
using UniRx;
using uFrame.IOC;
using UFrame.CSharp;
using TaldeTec;

namespace TaldeTec
{
    public class UserInfoController : UserInfoControllerBase
    {
        [Inject]
        public ImageCacheService ImageCacheService;

        [Inject]
        public UserInfoService UserInfoService;

        [Inject]
        public PersonalInfoService PersonalInfoService;

        private UserInfoViewModel _userInfoViewModel;
        public UserInfoController()
	    {
	    }

	    public override void Setup()
	    {
	        base.Setup();
            this.OnEvent<LoginEvent>().Subscribe(Login);
            this.OnEvent<LogoutEvent>().Subscribe(Logout);
            this.OnEvent<SetPersonalInfoEvent>().Subscribe(RefreshPersonInfo);
        }

        public override void InitializeUserInfo(UserInfoViewModel viewModel)
        {
            base.InitializeUserInfo(viewModel);
            _userInfoViewModel = viewModel;
            GetUserInfo(viewModel);
        }
        
        #region Context
        public override async void GetUserInfo(UserInfoViewModel viewModel)
        {
            InspectorUtility.Trace();
            base.GetUserInfo(viewModel);
            if (_userInfoViewModel == null)
            {
                return;
            }
            var info = await UserInfoService.GetPersonalInfoOutput();

            viewModel.UserNick = info.Nickname;
            // A null or empty signature is replaced by a fixed default text so the label is never
            // blank.
            if (string.IsNullOrEmpty(info.Signature))
            {
                viewModel.Signature = "这家伙太懒了，什么也没有留下";
            }
            else
            {
                viewModel.Signature = info.Signature;
            }
            // The id is prefixed for display, so a UserId of 42 shows as "UID: 42".
            viewModel.UserId = "UID: " + info.UserId;
        }

        #endregion

        /// <summary>
        /// Shared by all three event handlers; GetUserInfo is async void, so the handlers do not
        /// wait for the reload to finish.
        /// </summary>
        private void Refresh()
        {
            GetUserInfo(_userInfoViewModel);
        }


        private void Login(LoginEvent evt)
        {
            Refresh();
        }

        
        private void Logout(LogoutEvent evt)
        {
            Refresh();
        }


        private void RefreshPersonInfo(SetPersonalInfoEvent evt)
        {
            Refresh();
        }
    }
}
