/*
 * Password-setting screen that opens either after a verification code is checked (forget-password)
 * or after login (add-password). Init wires the buttons and subscribes to SetPasswordEvent, and
 * SetEntryMode then decides whether Back or Skip is shown and whether leaving logs the user out.
 * Every frame, Update strips Chinese characters and listed punctuation from both inputs.
 * Ok_OnClick validates the pair and hands off to SetPasswordView.ExecuteSetPassword, and
 * OnSetPasswordEvent reacts to the result event according to the current mode.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using System.Text.RegularExpressions;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class SetPasswordGui : BaseGui
    {
        /// <summary>
        /// The mode controls which exit button is visible and whether closing or succeeding ends
        /// the current session.
        /// </summary>
        public enum EntryMode
        {
            ForgetPassword = 0,     //校验验证码后进入
            AddPassword = 1,        //登录后进入
        }

        private InputField _inputPassword1;
        private InputField _inputPassword2;
        private GameObject _okBtn;
        private SetPasswordView _setPasswordView;
        private Text _txtUserName;
        private GameObject _back;
        private GameObject _skip;

        private EntryMode _currentEntryMode;

        /// <summary>
        /// Matches runs of CJK Unified Ideographs in the range U+4E00 to U+9FA5, so Filtration can
        /// remove them.
        /// </summary>
        private readonly Regex _reg = new Regex("[\u4e00-\u9fa5]+");
        /// <summary>
        /// A character class of ASCII and full-width punctuation plus the space character; each
        /// match is removed. Characters outside it, such as '-', '_' or '%', pass through, and
        /// VerifyPassword rejects them later.
        /// </summary>
        private readonly Regex reg2 = new Regex("[`~!@#$^&*()=|{}':;',\\[\\].<>/?~！@#￥……&*（）——|{}【】‘；：”“'。，、？ ]");

        public UserService UserService { get; set; }

        public override void Init()
        {
            base.Init();
            UserService = uFrame.Kernel.uFrameKernel.Container.Resolve<UserService>();

            IsReleaseWhenLogout = false;
            var refernce = GetComponent<GameObjectRef>();
            _inputPassword1 = refernce["InputPassword1"].GetComponent<InputField>();
            _inputPassword2 = refernce["InputPassword2"].GetComponent<InputField>();
            _okBtn = refernce["Ok"];
            _txtUserName = refernce["UserName"].GetComponent<Text>();
            _back = refernce["Back"];
            _skip = refernce["Skip"];
            EventTriggerListener.Get(_back).OnClick += Close_OnClick;
            EventTriggerListener.Get(_okBtn).OnClick += Ok_OnClick;
            EventTriggerListener.Get(_skip).OnClick += Skip_OnClick;

            _setPasswordView = GetComponentInChildren<SetPasswordView>();
            // The default mode shows Back and hides Skip; a caller wanting the after-login
            // behaviour must call SetEntryMode(AddPassword) after Init.
            SetEntryMode(EntryMode.ForgetPassword);

            // The subscription outlives each open/close cycle, so OnSetPasswordEvent checks
            // IsOpened itself.
            this.OnEvent<SetPasswordEvent>()
                .Subscribe(OnSetPasswordEvent);
        }

        public override void Open()
        {
            base.Open();
            // The namespace qualifier is needed because the bare name UserService inside this
            // class refers to the property, not the type with the static Instance.
            _txtUserName.text = TaldeTec.UserService.Instance.GetMaskUsername();
        }

        public override void Close()
        {
            base.Close();
            GuiManager.Instance.ReleaseGui(this);
        }

        public void SetEntryMode(EntryMode entryMode)
        {
            Debug.Log(entryMode);
            _currentEntryMode = entryMode;
            _back.SetActive(entryMode == EntryMode.ForgetPassword);
            _skip.SetActive(entryMode == EntryMode.AddPassword);
        }

        /// <summary>
        /// Rewrites both fields every frame, removing Chinese first and then punctuation. For
        /// example, "ab中c!" becomes "abc!" and then "abc".
        /// </summary>
        private void Update()
        {
            _inputPassword1.text = Filtration(_inputPassword1.text);
            _inputPassword2.text = Filtration(_inputPassword2.text);

            _inputPassword1.text = Filtration2(_inputPassword1.text);
            _inputPassword2.text = Filtration2(_inputPassword2.text);
        }

        private void Close_OnClick(GameObject obj)
        {
            // In forget-password mode the session exists only because the code was verified, so
            // backing out logs it out after the screen closes.
            GuiManager.Instance.Close(this);
            if (_currentEntryMode == EntryMode.ForgetPassword)
            {
                UserService.Logout();
            }
        }

        private void Ok_OnClick(GameObject obj)
        {
            var pass1 = _inputPassword1.text;
            var pass2 = _inputPassword2.text;
            // The checks run in order (empty, mismatch, length, character set), and the first
            // failure shows its toast and stops. Length and characters are checked on pass1 only,
            // since it already equals pass2.
            if (string.IsNullOrEmpty(pass1) || string.IsNullOrEmpty(pass2))
            {
                Toast.Instance.ShowMessage("密码不能为空");
                return;
            }
            if (pass1 != pass2)
            {
                Toast.Instance.ShowMessage("两次输入的密码不一致");
                return;
            }

            if (pass1.Length < Constants.LeastPasswordLenth || pass1.Length > Constants.MostPasswordLenth)
            {
                Toast.Instance.ShowMessage("密码长度不符合要求");
                return;
            }

            // The pattern enforces the length bounds as well, so the earlier length check exists
            // to give a more specific message.
            if (!VerifyPassword(pass1))
            {
                Toast.Instance.ShowMessage("密码只能包括数字和字母");
                return;
            }
            _setPasswordView.ExecuteSetPassword();
        }

        /// <summary>
        /// This is async void, so exceptions from the awaited open are not seen by the event
        /// stream.
        /// </summary>
        private async void OnSetPasswordEvent(SetPasswordEvent evt)
        {
            if (!IsOpened)
            {
                return;
            }

            if (evt.IsSuccess)
            {
                Toast.Instance.ShowMessage("设置密码成功");
                if (_currentEntryMode == EntryMode.ForgetPassword)
                {
                    // After a forgotten password is reset, the user is logged out and LoginGui is
                    // opened before this screen closes. In add-password mode the screen only
                    // closes.
                    UserService.Logout();
                    var loginGui = await GuiManager.Instance.OpenAsync<LoginGui>();
                }
                GuiManager.Instance.Close(this);
            }
            else
            {
                Toast.Instance.ShowMessage("设置密码失败");
            }
        }

        private void Skip_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }

        private string Filtration(string content)
        {
            return _reg.Replace(content, string.Empty);
        }

        private string Filtration2(string content)
        {
            return reg2.Replace(content, string.Empty);
        }

        private bool VerifyPassword(string input)
        {
            // The doubled braces escape literal braces in string.Format. With bounds of 6 and 16
            // the pattern would be ^[0-9a-zA-Z]{6,16}$.
            return Regex.IsMatch(input, string.Format("^[0-9a-zA-Z]{{{0},{1}}}$", Constants.LeastPasswordLenth, Constants.MostPasswordLenth));
        }
    }
}
