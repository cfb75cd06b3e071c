/*
 * Change-password screen with old, new and confirm fields. Init wires Back and Ok and subscribes
 * to UpdatePasswordEvent. Update strips Chinese characters and listed punctuation from all three
 * fields each frame once Init has run. Ok_OnClick validates the new pair locally and then calls
 * UpdatePasswordView.ExecuteUpdatePassword. The event handler closes the screen on success or
 * shows an error toast otherwise.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using System;
using System.Text.RegularExpressions;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class UpdatePasswordGui : BaseGui
    {
        private InputField _inputOldPassword;
        private InputField _inputPassword1;
        private InputField _inputPassword2;
        private GameObject _okBtn;
        private UpdatePasswordView _updatePasswordView;
        private Text _txtUserName;

        /// <summary>
        /// Removes runs of CJK Unified Ideographs (U+4E00 to U+9FA5) from typed text.
        /// </summary>
        private readonly Regex _reg = new Regex("[\u4e00-\u9fa5]+");
        /// <summary>
        /// The same punctuation set as the set-password screen. Any listed ASCII or full-width
        /// symbol, or a space, is deleted wherever it appears.
        /// </summary>
        private readonly Regex reg2 = new Regex("[`~!@#$^&*()=|{}':;',\\[\\].<>/?~！@#￥……&*（）——|{}【】‘；：”“'。，、？ ]");
        private GameObject _back;

        public override void Init()
        {
            base.Init();
            var refernce = GetComponent<GameObjectRef>();
            _inputOldPassword = refernce["InputOldPassword"].GetComponent<InputField>();
            _inputPassword1 = refernce["InputPassword1"].GetComponent<InputField>();
            _inputPassword2 = refernce["InputPassword2"].GetComponent<InputField>();
            _okBtn = refernce["Ok"];
            _txtUserName = refernce["UserName"].GetComponent<Text>();
            _back = refernce["Back"];
            EventTriggerListener.Get(_back).OnClick += Close_OnClick;
            EventTriggerListener.Get(_okBtn).OnClick += Ok_OnClick;
            _updatePasswordView = GetComponentInChildren<UpdatePasswordView>();

            // Events that arrive while the screen is closed are ignored. Any failure is reported
            // as a wrong original password, and success closes the screen through the same path as
            // Back.
            this.OnEvent<UpdatePasswordEvent>().Subscribe(evt =>
            {
                if (!IsOpened)
                {
                    return;
                }
                if (evt.IsSuccess)
                {
                    Toast.Instance.ShowMessage("修改密码成功!");
                    Close_OnClick(null);
                }
                else
                {
                    Toast.Instance.ShowMessage("原密码错误!");
                }
            });
        }

        public override void Open()
        {
            base.Open();
            // No property shadows the type name here, so UserService reaches the static instance
            // directly.
            _txtUserName.text = UserService.Instance.GetMaskUsername();
        }

        public override void Close()
        {
            base.Close();
            GuiManager.Instance.ReleaseGui(this);
        }

        private void Update()
        {
            // Update can run before Init has assigned the input fields, so the guard keeps it from
            // reading them too early.
            if (!IsInited)
            {
                return;
            }
            // All three fields are stripped of Chinese first and then of punctuation, so "12中3#"
            // ends as "123".
            _inputOldPassword.text = Filtration(_inputOldPassword.text);
            _inputPassword1.text = Filtration(_inputPassword1.text);
            _inputPassword2.text = Filtration(_inputPassword2.text);

            _inputOldPassword.text = Filtration2(_inputOldPassword.text);
            _inputPassword1.text = Filtration2(_inputPassword1.text);
            _inputPassword2.text = Filtration2(_inputPassword2.text);
        }

        /// <summary>
        /// Clears all three fields. Unity also calls a MonoBehaviour method named Reset when the
        /// component is reset in the editor.
        /// </summary>
        private void Reset()
        {
            _inputOldPassword.text = string.Empty;
            _inputPassword1.text = string.Empty;
            _inputPassword2.text = string.Empty;
        }

        private void Close_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }

        /// <summary>
        /// Only the new password pair is checked locally. The old password is judged by the update
        /// request, and its failure becomes the "wrong original password" toast.
        /// </summary>
        private void Ok_OnClick(GameObject obj)
        {
            var pass1 = _inputPassword1.text;
            var pass2 = _inputPassword2.text;
            if (string.IsNullOrEmpty(pass1) || string.IsNullOrEmpty(pass2))
            {
                Toast.Instance.ShowMessage("密码不能为空");
                return;
            }
            if(pass1 != pass2)
            {
                Toast.Instance.ShowMessage("两次输入的新密码不一致!");
                return;
            }
            if (pass1.Length < Constants.LeastPasswordLenth || pass1.Length > Constants.MostPasswordLenth)
            {
                Toast.Instance.ShowMessage("密码长度不符合要求");
                return;
            }

            if (!VerifyPassword(pass1))
            {
                Toast.Instance.ShowMessage("密码只能包括数字和字母");
                return;
            }

            // Once every check passes, the request is delegated to the child view, and its outcome
            // arrives through UpdatePasswordEvent.
            _updatePasswordView.ExecuteUpdatePassword();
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
            // The bounds are formatted into the quantifier. Limits of 6 and 16 would give
            // ^[0-9a-zA-Z]{6,16}$, so "abc123" passes and "abc_123" fails.
            return Regex.IsMatch(input, string.Format("^[0-9a-zA-Z]{{{0},{1}}}$", Constants.LeastPasswordLenth, Constants.MostPasswordLenth));
        }
    }
}
