/*
 * Screen for binding a phone number: the user types a number, requests a code, then confirms with
 * the code. GetCode_OnClick validates the number and starts a cooldown that Update counts down on
 * the button label. Ok_OnClick logs in with the code and, on success, binds the number to the
 * logged-in user id. Failures surface through ShowMessage, which fades a banner in and schedules
 * HideMessage to fade it out.
 */
using DG.Tweening;
using FensaBex.Common;
using TaldeTec;
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    public class BinddingNumberGui : BaseGui
    {
        private InputField _inputNumber;
        private InputField _inputCode;
        private Image _codeImage;
        private Text _codeText;
        private GameObject _message;
        private Text _messageText;
        /// <summary>
        /// Seconds left before another code can be requested; startCount tells Update whether a
        /// countdown is running.
        /// </summary>
        private float _countTime = 0;
        private bool startCount = false;
        /// <summary>
        /// Gray marks the code button as waiting out the cooldown, yellow as ready again.
        /// </summary>
        private readonly Color32 gray = new Color32(224, 224, 224, 255);
        private readonly Color32 yellow = new Color32(255, 236, 111, 255);

        public override void Init()
        {
            GameObjectRef gameObjRef = GetComponent<GameObjectRef>();
            // Children are looked up by name through GameObjectRef, so these keys must match the
            // prefab; the code button's label is its first child.
            _inputNumber = gameObjRef["Number"].GetComponent<InputField>();
            _inputCode = gameObjRef["Code"].GetComponent<InputField>();
            _codeImage = gameObjRef["GetCode"].GetComponent<Image>();
            _codeText = gameObjRef["GetCode"].transform.GetChild(0).GetComponent<Text>();
            _message = gameObjRef["Message"];
            _messageText = gameObjRef["MessageText"].GetComponent<Text>();
            //关闭  按钮
            EventTriggerListener.Get(gameObjRef["Back"]).OnClick += Back_OnClick;
            EventTriggerListener.Get(gameObjRef["GetCode"]).OnClick += GetCode_OnClick;
            EventTriggerListener.Get(gameObjRef["Ok"]).OnClick += Ok_OnClick;
        }

        void Update()
        {
            if (startCount)
            {
                if (_countTime > 0)
                {
                    _countTime -= Time.deltaTime;
                    // CeilToInt keeps the label from showing 0 while time remains, e.g. 4.2
                    // seconds left shows 5.
                    _codeText.text = $"再次发送({Mathf.CeilToInt(_countTime)})";
                }
                else
                {
                    _codeText.text = "再次发送";
                    _codeImage.color = yellow;
                    // Resetting to 0 lets GetCode_OnClick pass its cooldown check again.
                    _countTime = 0;
                    startCount = false;
                }
            }
        }

        private void Back_OnClick(GameObject obj)
        {
            Debug.Log("关闭界面");
        }

        private void GetCode_OnClick(GameObject obj)
        {
            string number = _inputNumber.text;
            if (string.IsNullOrEmpty(number))
            {
                // Cancelling the pending hide before showing a new message stops an earlier timer
                // from fading the new one out early.
                CancelInvoke("HideMessage");
                ShowMessage("请输入手机号码");
                return;
            }
            if (!VerifyCellphoneNum(number))
            {
                CancelInvoke("HideMessage");
                ShowMessage("手机号码输入不符合规范");
                return;
            }
            // A request during the cooldown is dropped without a message, after the number checks
            // have passed.
            if (_countTime > 0)
            {
                return;
            }
            _codeImage.color = gray;
            // The cooldown starts before the request is sent and does not wait for its outcome.
            _countTime = Constants.RequestCodeInterval;
            startCount = true;
            UserService.Instance.RequestVerificationCode(number);
        }

        private async void Ok_OnClick(GameObject obj)
        {
            string number = _inputNumber.text;
            string code = _inputCode.text;
            if (string.IsNullOrEmpty(number) || string.IsNullOrEmpty(code))
            {
                CancelInvoke("HideMessage");
                ShowMessage("手机号或者验证码不能为空");
                return;
            }
            if (!VerifyCellphoneNum(number))
            {
                CancelInvoke("HideMessage");
                ShowMessage("手机号码规范不符合");
                return;
            }
            // Binding runs only after a successful code login, using the user id that login left
            // on UserService.
            LoginEventResult result = await UserService.Instance.LoginByCode(number, code);
            if (result.IsSuccess)
            {
                string userId = UserService.Instance.UserId.ToString();
                bool bindding = await UserService.Instance.BinddingNumber(userId, number);
                if (!bindding)
                {
                    CancelInvoke("HideMessage");
                    ShowMessage("绑定失败!");
                }
                else
                {
                    Debug.Log("bindding success!");
                }
            }
            else
            {
                Debug.Log("fail");
                CancelInvoke("HideMessage");
                ShowMessage("验证码错误");
            }
        }

        private bool VerifyCellphoneNum(string input)
        {
            // Accepts eleven characters: 1, one character from the bracket class, then nine
            // digits, e.g. 13812345678 matches while 12812345678 fails on its second digit.
            string pattern = @"^1[3|4|5|6|7|8|9][0-9]\d{8}$";
            return Regex.IsMatch(input, pattern);
        }

        private void ShowMessage(string message)
        {
            _message.SetActive(true);
            _messageText.text = message;
            _message.GetComponent<Image>().DOFade(1, 0.5f).SetEase(Ease.InOutSine);
            _messageText.DOFade(1, 0.5f).SetEase(Ease.InOutSine);
            // HideMessage is called by name, so renaming it silently breaks this call and every
            // CancelInvoke; the banner fades in over 0.5 seconds and starts fading out at 1.5.
            Invoke("HideMessage", 1.5f);
        }

        private void HideMessage()
        {
            _message.GetComponent<Image>().DOFade(0, 0.5f).SetEase(Ease.InOutSine);
            // The banner is deactivated and its text cleared only once the text fade completes.
            _messageText.DOFade(0, 0.5f).SetEase(Ease.InOutSine).OnComplete(() =>
            {
                _message.SetActive(false);
                _messageText.text = null;
            });
        }
    }
}
