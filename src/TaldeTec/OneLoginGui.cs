/*
 * Runs one-tap login. Opening the dialog clears the shown number and asks OneLoginHelper to
 * pre-fetch and request a token. The plugin's reply comes into PluginCallBack, which sends the
 * process id and token through OneLoginService to get the phone number and then displays it.
 * Pressing login posts that number through UserService and publishes a LoginEvent tagged OneLogin,
 * and this class's HandleOnLoginEvent uses that event to open MainGui or show a rate-limit
 * message. The password button swaps this dialog for LoginGui.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using uFrame.Kernel;
using FensaBex.Common;
using FensaBex.TaldeTec.View;

namespace TaldeTec
{
    public class OneLoginGui : BaseGui
    {
        private OneLoginService OneLoginService;
        private UserService UserService;

        private GameObject _login;
        private Text _numberholder;
        private GameObject _passwordLogin;
        private string _number;

        /// <summary>
        /// Both of these are overwritten by each PluginCallBack.
        /// </summary>
        private string _processId;
        private string _token;

        public override void Init()
        {
            base.Init();
            GameObjectRef GameObjectRef = GetComponent<GameObjectRef>();
            UserService = uFrameKernel.Container.Resolve<UserService>();
            OneLoginService = uFrameKernel.Container.Resolve<OneLoginService>();
            OnEvent<LoginEvent>().Subscribe(HandleOnLoginEvent).DisposeWith(this);
            _login = GameObjectRef["Login"];
            _numberholder = GameObjectRef["Numberholder"].GetComponent<Text>();
            _passwordLogin = GameObjectRef["PasswordLogin"];
            EventTriggerListener.Get(_login).OnClick += Login_OnClick;
            EventTriggerListener.Get(_passwordLogin).OnClick += PasswordLogin_OnClick;
        }


        public override void SetArgs()
        {
            base.SetArgs();
        }

        public override void Open()
        {
            base.Open();
            // The number is cleared before the token request, so Login_OnClick does nothing until
            // a new PluginCallBack supplies a number.
            ResetNumber();
            OneLoginHelper.OneLoginPreGetToken();
            OneLoginHelper.OneLoginRequestToken();
        }

        private void ResetNumber()
        {
            _number = string.Empty;
            _numberholder.text = _number;
        }

        public override void Close()
        {
            base.Close();
            GuiManager.Instance.ReleaseGui(this);
        }


        /// <summary>
        ///     点击一键登录事件
        /// </summary>
        /// <param name="obj"></param>
        private async void Login_OnClick(GameObject obj)
        {
            // While the number is empty, for example before the plugin has replied, the click does
            // nothing.
            if (!string.IsNullOrEmpty(_number))
            {
                LoginEventResult loginEventResult = await UserService.PostOneLoginNumber(_number);
                // The result is published as a LoginEvent instead of being handled here, so
                // HandleOnLoginEvent below reacts to it; LoginGui's handler skips the OneLogin
                // method.
                Publish(new LoginEvent
                {
                    Method = (int)LoginMethod.OneLogin,
                    IsSuccess = loginEventResult.IsSuccess,
                    Code = loginEventResult.LoginTypeCode
                });
            }
        }

        /// <summary>
        ///     点击密码登录事件
        /// </summary>
        /// <param name="obj"></param>
        private void PasswordLogin_OnClick(GameObject obj)
        {
            // Closes this dialog before opening LoginGui, the reverse of the order in LoginGui's
            // one-tap button handler.
            GuiManager.Instance.Close(this);
            GuiManager.Instance.Open<LoginGui>();
        }

        private void HandleOnLoginEvent(LoginEvent evt)
        {
            if ((LoginMethod)evt.Method == LoginMethod.OneLogin)
            {
                if (!IsOpened)
                {
                    return;
                }
                if (evt.IsSuccess)
                {
                    Toast.Instance.ShowMessage("登录成功!");
                    GuiManager.Instance.Open<MainGui>();
                    GuiManager.Instance.Close(this);
                }
                else
                {
                    // Only code 9 gets a message; any other failure leaves the dialog as it is,
                    // with no toast.
                    if (evt.Code == 9)
                    {
                        Toast.Instance.ShowMessage("登录频繁,请稍后再试!");
                    }
                }
            }
        }


        /// <summary>
        /// Logs the raw message sent back from the native plugin, the carrier's process id and
        /// token, and turns them into the device's number.
        /// </summary>
        public async void PluginCallBack(string message)
        {
            Debug.Log(string.Format("message={0}", message));
            // message must be JSON whose process_id and token fields map onto Data_login.
            var data = JsonConvert.DeserializeObject<Data_login>(message);
            _processId = data.process_id;
            _token = data.token;
            var result = await OneLoginService.PostOneLogin<string>(_processId, _token);
            // The Result string from the service becomes the number that Login_OnClick later
            // posts.
            _number = result.Result;
            _numberholder.text = _number;
        }
    }
}
