/*
 * Links a phone number to a third-party login. SetArgs stores the login type and token. The Login
 * button checks the input, then asks the user service to validate and bind. A success publishes a
 * LoginEvent, which this screen receives through its own Init subscription; it answers with a
 * toast and closes.
 */
using System.Text.RegularExpressions;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using TaldeTec;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

namespace TaldeTec
{
    public class BindPhoneGui : BaseGui
    {
        private InputField _inputCode;
        private InputField _inputNumber;
        private GameObject _loginBtnGo;
        /// <summary>
        /// _type and _token are set by SetArgs and passed unchanged to both user service calls.
        /// </summary>
        private string _type;
        private string _token;

        public override void Init()
        {
            base.Init();
            var refObj = GetComponent<GameObjectRef>();
            _inputNumber = refObj["Number"].GetComponent<InputField>();
            _inputCode = refObj["Code"].GetComponent<InputField>();
            _loginBtnGo = refObj["Login"];
            EventTriggerListener.Get(refObj["Back"]).OnClick += Close_OnClick;
            EventTriggerListener.Get(_loginBtnGo).OnClick += Login_OnClick;
            // The subscription lasts for the object's lifetime, so a LoginEvent published anywhere
            // reaches OnLogin.
            this.OnEvent<LoginEvent>().Subscribe(OnLogin).DisposeWith(this);
        }

        public override void Open()
        {
            base.Open();
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // Expects at least two arguments: the login type first, then its token. Both go
            // through ToString, so a null argument throws here.
            _type = args[0].ToString();
            _token = args[1].ToString();
        }

        public override void Close()
        {
            base.Close();
            GuiManager.Instance.ReleaseGui(this);
        }

        private void Close_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }

        private void Login_OnClick(GameObject obj)
        {
            LoginByCode();
        }

        private void LoginByCode()
        {
            var username = _inputNumber.text;
            var code = _inputCode.text;
            if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(code))
            {
                Toast.Instance.ShowMessage("手机号或者验证码不能为空");
                return;
            }

            if (!VerifyCellphoneNum(username))
            {
                Toast.Instance.ShowMessage("手机号码规范不符合");
                return;
            }

            LoginSuccess(username, code);
        }

        private async void LoginSuccess(string username,string code)
        {
            // The validation result picks the branch. True allows the bind with the code. False
            // shows the already-bound toast and never calls the bind.
            var isBind = await UserService.Instance.BindByThirdLoginValidate(username, _type, _token);
            if (isBind)
            {
                var isSuccess = await UserService.Instance.BindByThirdLogin(username, code, _type, _token);
                // A false result publishes no event and shows no message.
                if (isSuccess)
                {
                    Publish(new LoginEvent{Method = 3, IsSuccess = true});
                }
            }
            else
            {
                Toast.Instance.ShowMessage("该账号已绑定");
            }
        }

        private void OkBtnCallback()
        {
            GuiManager.Instance.Open<LoginGui>(_inputNumber.text);
        }

        private bool VerifyCellphoneNum(string input)
        {
            // Requires exactly 11 characters: a leading 1, one character from the bracket class,
            // then nine digits. For example, 13812345678 matches, while the ten-digit 1381234567
            // fails the end anchor.
            return Regex.IsMatch(input, "^1[3|4|5|6|7|8|9][0-9]\\d{8}$");
        }

        private async void OnLogin(LoginEvent evt)
        {
            if (evt.IsSuccess)
            {
                //验证成功
                if (!IsOpened) return;
                Toast.Instance.ShowMessage("绑定成功!");
                Close_OnClick(null);
            }
            else
            {
                // Unlike the success branch, this toast is shown even when the screen is not open.
                Toast.Instance.ShowMessage("验证码错误！");
            }
        }
    }
}
