/*
 * Runs third-party login through the shared ShareService. Each LoginXX method, if the agreement
 * flag allows, stores the chosen platform and starts authorization. The LoginSuccess callback then
 * passes the returned string, together with that stored type, to IsExistLogin. There,
 * CheckThirdLogin decides whether a linked account exists: if not, the bind-phone GUI opens; if
 * so, the user logs in by token and a LoginEvent is published.
 */
using System;
using FensaBex.Common;
using TaldeTec.SimpleClasses;
using UniRx;
using UnityEngine;

namespace TaldeTec
{
    public class ThirdLoginController : ThirdLoginControllerBase
    {
        [uFrame.IOC.Inject]
        public UserService UserService;

        /// <summary>
        /// 当前第三方登录的类型
        /// </summary>
        ThirdLoginType thirdLoginType;
        //同意协议状态，默认同意
        private bool isAgree = true;
        /// <summary>
        /// Kept so that re-initialization disposes the previous LoginAgreeEvent subscription before
        /// subscribing again, leaving a single active handler.
        /// </summary>
        private IDisposable loginAgreeSubscription;

        public override void InitializeThirdLogin(ThirdLoginViewModel viewModel)
        {
            base.InitializeThirdLogin(viewModel);
            // Removing each handler before adding it keeps one subscription per callback on the
            // shared instance. Without this, calling InitializeThirdLogin again would make one
            // success run IsExistLogin several times.
            ShareService.Instance.LoginSuccess -= LoginSuccess;
            ShareService.Instance.LoginFail -= LoginFail;
            ShareService.Instance.LoginCancel -= LoginCancel;
            ShareService.Instance.LoginSuccess += LoginSuccess;
            ShareService.Instance.LoginFail += LoginFail;
            ShareService.Instance.LoginCancel += LoginCancel;
            loginAgreeSubscription?.Dispose();
            loginAgreeSubscription = OnEvent<LoginAgreeEvent>().Subscribe(LoginAgreeEvents);
        }

        private async void LoginAgreeEvents(LoginAgreeEvent evt)
        {
            // Stores the latest agreement state; the later LoginWX, LoginQQ and LoginWEIBO calls
            // read it.
            isAgree = evt.IsAgree;
        }

        public override void LoginWX(ThirdLoginViewModel viewModel)
        {
            base.LoginWX(viewModel);
            if (isAgree)
            {
                // Must be set before SetAuthorize, because LoginSuccess receives only a string and
                // reads thirdLoginType to know the platform.
                thirdLoginType = ThirdLoginType.WeChat;
                ShareService.Instance.SetAuthorize(cn.sharesdk.unity3d.PlatformType.WeChat);
            }
            else
            {
                Toast.Instance.ShowMessage("请先同意《服务协议》和《隐私协议》");
            }
        }

        public override void LoginQQ(ThirdLoginViewModel viewModel)
        {
            base.LoginQQ(viewModel);
            if (isAgree)
            {
                thirdLoginType = ThirdLoginType.QQ;
                ShareService.Instance.SetAuthorize(cn.sharesdk.unity3d.PlatformType.QQ);
            }
            else
            {
                Toast.Instance.ShowMessage("请先同意《服务协议》和《隐私协议》");
            }
        }

        public override void LoginWEIBO(ThirdLoginViewModel viewModel)
        {
            base.LoginWEIBO(viewModel);
            if (isAgree)
            {
                thirdLoginType = ThirdLoginType.SinaWeibo;
                ShareService.Instance.SetAuthorize(cn.sharesdk.unity3d.PlatformType.SinaWeibo);
            }
            else
            {
                Toast.Instance.ShowMessage("请先同意《服务协议》和《隐私协议》");
            }
        }

        private void LoginSuccess(string js)
        {
            Debug.Log("third login authorized");
            IsExistLogin(thirdLoginType, js);
        }

        private void LoginFail(string js)
        {
            Debug.Log($"js={js}");
        }

        private void LoginCancel(string js)
        {
            Debug.Log($"js={js}");
        }

        private async void IsExistLogin(ThirdLoginType type, string token)
        {
            var dto = await UserService.CheckThirdLogin(type, token);
            // A null result means no linked account. The bind-phone GUI receives the enum's
            // integer value as a string, plus the token.
            if (dto == null)
            {
                //未登录需要绑定手机
                GuiManager.Instance.Open<BindPhoneGui>(((int)type).ToString(), token);
            }
            else
            {
                //登录
                var loginResult = await UserService.LoginByThirdToken(dto.UserName, token);
                // Method = 3 is set only here; the code and password login events leave it unset.
                Publish(new LoginEvent() { Method = 3, IsSuccess = loginResult.IsSuccess, Code = loginResult.LoginTypeCode });
            }
        }
    }
}
