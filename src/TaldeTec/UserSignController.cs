/*
 * Shows whether the player has signed in today and their sign count, and performs the sign action.
 * Setup subscribes to login, logout and click-sign events; InitializeUserSign stores the view
 * model and loads it, and later reloads go through that stored view model. GetUserSign reads sign
 * data from UserSignService, while the click handler calls SignIn and then reloads.
 */
using UnityEngine;
using uFrame.MVVM.Services;
using UniRx;
using uFrame.IOC;
using UFrame.CSharp;
using TaldeTec;

namespace TaldeTec
{
    public class UserSignController : UserSignControllerBase
    {
        private UserSignViewModel _userSignViewModel;
        
	    public UserSignController()
	    {
	    }
        [Inject]
        public UserSignService UserSignService { get; set; }

        public override void Setup()
        {
            base.Setup();
            this.OnEvent<LoginEvent>().Subscribe(Login);
            this.OnEvent<LogoutEvent>().Subscribe(Logout);
            this.OnEvent<ClickSignEvent>().Subscribe(ClickSign);

        }

        public override void InitializeUserSign(UserSignViewModel viewModel)
        {
            base.InitializeUserSign(viewModel);
            _userSignViewModel = viewModel;
            GetUserSign(viewModel);
        }

        public override async void GetUserSign(UserSignViewModel viewModel)
        {
            InspectorUtility.Trace();
            base.GetUserSign(viewModel);
            if (_userSignViewModel == null)
            {
                return;
            }
            var dto = await UserSignService.GetUserGrade();
            Debug.Log("次数: "+dto.SignCount);
            // A null sign time counts as not signed; otherwise a time earlier today gives true and
            // one from yesterday gives false.
            if (dto.SignTime != null)
            {
                // Only the date part of SignTime is compared with today's local date.
                viewModel.IsSign = ((System.DateTime)dto.SignTime).Date == System.DateTime.Today;
            }
            else
            {
                viewModel.IsSign = false;
            }

            viewModel.SignCount = dto.SignCount;

        }

        /// <summary>
        /// Only forwards to the base; the sign request itself runs in the ClickSignEvent handler.
        /// </summary>
        public override void ClickSign(UserSignViewModel viewModel)
        {
            base.ClickSign(viewModel);
        }

        private void Refresh()
        {
            GetUserSign(_userSignViewModel);
        }
        private void Login(LoginEvent evt)
        {
            Refresh();
        }


        private void Logout(LogoutEvent evt)
        {
            Refresh();
        }

        /// <summary>
        /// SignIn is awaited before Refresh so the reloaded count and flag reflect the completed
        /// sign request.
        /// </summary>
        private async void ClickSign(ClickSignEvent evt)
        {
            Debug.Log("点击签到");
            await UserSignService.SignIn();
            Refresh();
        }
    }
}
