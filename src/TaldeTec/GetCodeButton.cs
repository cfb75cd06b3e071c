/*
 * Drives the button that requests a login verification code. Each frame, Update derives the
 * remaining cooldown from the last send time and shows it on the label. It enables the button only
 * when no cooldown runs and the bound view model's Username is a well-formed mobile number. A
 * click flows through OnClick and ClickableCondition to ClickAction, which checks the network,
 * fires the GetCode command, shows a toast and starts the cooldown.
 */
using DG.Tweening;
using FensaBex.Common;
using System;
using System.Text.RegularExpressions;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace TaldeTec
{
    public class GetCodeButton : GetCodeButtonBase
    {
        public QtButton QtButton;

        [Inject]
        public CommonService CommonService { get; set; }

        /// <summary>
        /// True when no cooldown is running; StartCountdown clears it and Update sets it again once
        /// the interval has elapsed.
        /// </summary>
        private bool _isReady;
        private float _startTime;

        public override void Awake()
        {
            base.Awake();

            QtButton.OnClick += OnClick;
            // A start time far in the past makes the first Update see a negative remaining time,
            // so the button starts ready as long as the interval is under 10000 seconds.
            _startTime = -10000;
            _isReady = true;
            CommonService = uFrameKernel.Container.Resolve<CommonService>();
        }

        void OnDestroy()
        {
            QtButton.OnClick -= OnClick;
        }

        public void Update()
        {
            // Example: with an interval of 60 and 12.3 seconds since the send, 47.7 remains and
            // the label shows 48.
            float remainingTime = Constants.RequestCodeInterval - (Time.time - _startTime);
            if (remainingTime > 0)
            {
                QtButton.Text.text = string.Format("再次发送({0})", Mathf.CeilToInt(remainingTime));
            }
            else
            {
                if (!_isReady)
                {
                    _isReady = true;
                    QtButton.Text.text = "再次发送";
                }
            }

            // 正则判断手机号,只有合格的情况下,点击才有效
            SetActive(_isReady && !string.IsNullOrEmpty(LoginByCode.Username) &&
                VerifyCellphoneNum(LoginByCode.Username));
        }

        protected virtual bool ClickableCondition()
        {
            var username = LoginByCode.Username;
            if (string.IsNullOrEmpty(username))
            {
                return false;
            }
            if (!VerifyCellphoneNum(username))
            {
                Toast.Instance.ShowMessage("手机号码输入不符合规范");
                return false;
            }
            if (!_isReady)
            {
                return false;
            }
            return true;
        }

        // 点击获取验证码(网络访问)
        protected virtual void ClickAction()
        {
            GetCode();
        }

        private async void GetCode()
        {
            bool hasNet = await CommonService.CheckNet();
            if (hasNet)
            {
                ExecuteGetCode();
                Toast.Instance.ShowMessage("验证码已发送.");
                StartCountdown();
            }
            else
            {
                Toast.Instance.ShowMessage("网络连接异常");
            }
        }

        private void SetActive(bool isActive)
        {
            // UI响应性
            QtButton.IsActive = isActive;
        }

        private void OnClick(GameObject go, bool isActive)
        {
            if (!isActive)
            {
                return;
            }

            if (!ClickableCondition())
            {
                return;
            }

            ClickAction();
        }

        private void StartCountdown()
        {
            _startTime = Time.time;
            _isReady = false;
            SetActive(false);
        }

        // 手机正则表达式宣言，1开头的11位数字正则表达式
        private bool VerifyCellphoneNum(string input)
        {
            // Example: "13000000000" is a 1, a 3, one more digit and eight further digits, eleven
            // characters in all, so it matches.
            return Regex.IsMatch(input, @"^1[3|4|5|6|7|8|9][0-9]\d{8}$");
        }
    }
}
