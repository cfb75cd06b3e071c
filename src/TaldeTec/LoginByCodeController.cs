/*
 * Handles the code-based login screen: GetCode asks UserService to send a verification code for
 * the entered username. LoginByCode first checks connectivity, then logs in with the username and
 * code, and publishes the result as a LoginEvent.
 */
using System;
using FensaBex.Common;
using UnityEngine;
using TaldeTec;
using TaldeTec.SimpleClasses;

namespace TaldeTec
{
    public class LoginByCodeController : LoginByCodeControllerBase
    {
        [uFrame.IOC.Inject] public UserService UserService { get; set; }

        [uFrame.IOC.Inject] public CommonService CommonService { get; set; }

        public override void InitializeLoginByCode(LoginByCodeViewModel viewModel)
        {
            base.InitializeLoginByCode(viewModel);
        }

        public override void LoginByCode(LoginByCodeViewModel viewModel)
        {
            base.LoginByCode(viewModel);
            LoginByCodeImpl(viewModel.Username, viewModel.Code);
        }

        public override void GetCode(LoginByCodeViewModel viewModel)
        {
            base.GetCode(viewModel);

            GetCodeByUserName(viewModel.Username);
        }

        void GetCodeByUserName(string userName)
        {
            UserService.RequestVerificationCode(userName);
        }

        /// <summary>
        /// Declared async void, so LoginByCode returns before the network check or login finishes.
        /// When CheckNet reports no connection, only a hint command is published and no login is
        /// attempted.
        /// </summary>
        async void LoginByCodeImpl(string username, string code)
        {
            var isConnect = await CommonService.CheckNet();
            if (!isConnect)
            {
                Publish(new ShowHintCommand("网络连接异常"));
                return;
            }
            var loginResult = await UserService.LoginByCode(username, code);
            Publish(new LoginEvent() { IsSuccess = loginResult.IsSuccess, Code = loginResult.LoginTypeCode });
        }
    }
}
