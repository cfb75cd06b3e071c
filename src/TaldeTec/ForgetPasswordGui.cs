/*
 * Verifies a phone number by code as the first step of a password reset. The Login button checks
 * the fields locally, then hands the code login to the child LoginByCodeView. Its outcome arrives
 * as a LoginEvent; a success closes this screen and opens SetPasswordGui.
 */
using System.Text.RegularExpressions;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

namespace TaldeTec
{
    public class ForgetPasswordGui : BaseGui
    {
        private InputField _inputCode;
        private InputField _inputNumber;
        private GameObject _loginBtnGo;
        private LoginByCodeView _loginByCodeView;

        public override void Init()
        {
            base.Init();
            var refObj = GetComponent<GameObjectRef>();
            _inputNumber = refObj["Number"].GetComponent<InputField>();
            _inputCode = refObj["Code"].GetComponent<InputField>();
            _loginBtnGo = refObj["Login"];
            EventTriggerListener.Get(refObj["Back"]).OnClick += Close_OnClick;
            EventTriggerListener.Get(_loginBtnGo).OnClick += Login_OnClick;
            // Looked up among the children, so without a LoginByCodeView the call in LoginByCode
            // throws on a null reference.
            _loginByCodeView = GetComponentInChildren<LoginByCodeView>();
            this.OnEvent<LoginEvent>().Subscribe(OnLogin).DisposeWith(this);
        }

        public override void Open()
        {
            base.Open();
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
            // The number and code read above are only checked here; they are not passed to the
            // command.
            _loginByCodeView.LoginByCode.ExecuteLoginByCode();
        }

        private bool VerifyCellphoneNum(string input)
        {
            // 11 characters starting with 1; for example, 13912345678 matches.
            return Regex.IsMatch(input, "^1[3|4|5|6|7|8|9][0-9]\\d{8}$");
        }

        private async void OnLogin(LoginEvent evt)
        {
            if (evt.IsSuccess)
            {
                // Both branches ignore the event unless this screen is open.
                if (!IsOpened) return;
                //验证成功
                Toast.Instance.ShowMessage("验证成功!");
                // Closing first and then opening SetPasswordGui replaces this screen with the next
                // step.
                Close_OnClick(null);
                GuiManager.Instance.Open<SetPasswordGui>();
            }
            else
            {
                if (!IsOpened) return;
                Toast.Instance.ShowMessage("验证码错误！");
            }
        }
    }
}
