/*
 * Handles password login. Login passes the view model's username and password to LoginImpl, which
 * first asks CommonService whether the network is reachable. It then calls
 * UserService.LoginByPassword and publishes a LoginEvent with the success flag and login type
 * code.
 */
using System;
using FensaBex.Common;
using TaldeTec;
using TaldeTec.SimpleClasses;
using UnityEngine;
using DG.Tweening;

namespace TaldeTec
{
    public class LoginController : LoginControllerBase
    {
        [uFrame.IOC.Inject]
        public UserService UserService { get; set; }

        [uFrame.IOC.Inject]
        public CommonService CommonService { get; set; }
        public override void InitializeLogin(LoginViewModel viewModel)
        {
            base.InitializeLogin(viewModel);
        }

        public override void Login(LoginViewModel viewModel)
        {
            base.Login(viewModel);
            LoginImpl(viewModel.Username, viewModel.Password);
        }

        async void LoginImpl(string username, string password)
        {
            var isConnect = await CommonService.CheckNet();
            // Without a connection, only a hint is published and no LoginEvent is sent, so
            // listeners waiting for a login result receive nothing.
            if (!isConnect)
            {
                Publish(new ShowHintCommand("网络连接异常"));
                return;
            }
            var loginResult = await UserService.LoginByPassword(username, password);
            Publish(new LoginEvent() { IsSuccess = loginResult.IsSuccess, Code = loginResult.LoginTypeCode });
        }
    }
}
