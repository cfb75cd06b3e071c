/*
 * Drives the loading screen. On kernel load it finds its child widgets by name, swaps in random
 * background images on a repeating timer, and starts a network timer whose completion raises a
 * prompt to restart. When InitAssetBundlesFinished arrives it shows a tip button and a countdown.
 * The countdown's completion publishes CheckForUpdatesCompleteEvent, and so does a press of the
 * tip button. enableClick stops the countdown path once the button has done so. All three borrowed
 * timers are handed back to TimerService on destroy.
 */
using System;
using FensaBex.Common;
using TaldeTec;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace FensaBex.TaldeTec.View
{
    public class LoadingGui : uFrameComponent
    {
        /// <summary>
        /// Pool for OnImageChange's random picks; if it is empty the background is left as it is.
        /// </summary>
        public Texture2D[] texture2ds;
        /// <summary>
        /// The tip button sets this to false, so that the countdown's completion does not publish
        /// CheckForUpdatesCompleteEvent a second time.
        /// </summary>
        bool enableClick = true;

        public object OnCancel { get; private set; }
        private GameObject _completeGo;
        private RectTransform _fillLeft;
        private RectTransform _fillRight;
        private Vector3 _length;
        private RectTransform _progressRect;
        private Slider _progressSilder;
        private Text _progressText;
        private RectTransform _sliderLeft;
        private RectTransform _sliderRight;
        private Image _backGround;

        private GameObject _tipBtn;
        private Text _timeTxt;
        private Timer _countdowntimer;
        private Timer _timer;
        private Timer _checkNetTimer;
        /// <summary>
        /// Seconds shown in _timeTxt: set to 3 when asset bundles finish, then lowered by one on
        /// each OnTimer tick, so the text goes "3S" then "2S".
        /// </summary>
        private int countdown = 0;

        public override void KernelLoaded()
        {
            base.KernelLoaded();

            // Every widget is fetched by its name key, so renaming a child object means changing
            // the matching key here.
            GameObjectRef goRef = GetComponent<GameObjectRef>();
            _progressSilder = goRef["Progress"].GetComponent<Slider>();
            _progressText = goRef["ProgressNum"].GetComponent<Text>();
            _progressRect = _progressText.rectTransform;
            _completeGo = goRef["Complete"];
            _sliderLeft = goRef["Left"].GetComponent<RectTransform>();
            _sliderRight = goRef["Right"].GetComponent<RectTransform>();
            _fillLeft = goRef["FillLeft"].GetComponent<RectTransform>();
            _fillRight = goRef["FillRight"].GetComponent<RectTransform>();
            _backGround = goRef["Background"].GetComponent<Image>();
            _tipBtn = goRef["TipBtn"].gameObject;
            _timeTxt = goRef["Time"].GetComponent<Text>();


            _tipBtn.SetActive(false);
            EventTriggerListener.Get(goRef["TipBtn"]).OnClick += Tip_OnClick;

            // The percent label starts at the left end of the bar. _length is the offset from the
            // left fill to the right fill, and OnProgressValueChanged scales it by progress.
            _progressRect.anchoredPosition3D = _sliderLeft.anchoredPosition3D;
            _length = _fillRight.anchoredPosition3D - _fillLeft.anchoredPosition3D;
            OnEvent<InitAssetBundlesFinished>().Subscribe(evt =>
            {
                _tipBtn.SetActive(true);
                countdown = 3;
                _timeTxt.text = countdown + "S";
                // A repeated event resets the countdown to 3 but keeps the timer already borrowed
                // rather than taking another.
                if (_timer == null)
                {
                    _timer = TimerService.Instance.BorrowTimer(1, 3);
                    _timer.onTimer += OnTimer;
                    _timer.onTimerComplete = OnCompleteTimer;
                    _timer.Play();
                }               
            });

            if (_countdowntimer == null)
            {
                _countdowntimer = TimerService.Instance.BorrowTimer(1, 0);
                _countdowntimer.onTimer += OnImageChange;
                _countdowntimer.Play();
            }
            if (_checkNetTimer==null)
            {
                _checkNetTimer = TimerService.Instance.BorrowTimer(60, 1);
                _checkNetTimer.onTimerComplete = OnClient;
                _checkNetTimer.Play();
            }
        }

        private void OnClient()
        {
            // Confirming this prompt calls OnOk, which publishes ResetStartupEvent.
            TipManager.Instance.ShowPop("当前网络不顺畅，请稍后再试！?","确定","取消",OnOk,OnOkClose);
        }

        private void OnOkClose()
        {
          
        }

        void OnOk()
        {
            Publish(new ResetStartupEvent());
        }

        protected override void OnDestroy()
        {
            enableClick = true;
            DestroyTimer();
        }

        void OnProgressValueChanged(float value)
        {
            _progressSilder.value = value;
            // The percentage is floored, so 0.999 shows "99%"; only a value of 1 or more swaps the
            // label for the complete marker.
            _progressText.text = string.Format("{0}%", Mathf.FloorToInt(_progressSilder.value * 100));
            if (_progressSilder.value >= 1)
            {
                _progressText.gameObject.SetActive(false);
                _completeGo.SetActive(true);
            }
            // Label position = left + _length * value. For example, left x 0, _length x 400 and
            // value 0.25 put it at x 100; the next check clamps it so it never passes the right
            // end.
            _progressRect.anchoredPosition3D = _length * _progressSilder.value + _sliderLeft.anchoredPosition3D;
            if (_progressRect.anchoredPosition3D.x > _sliderRight.anchoredPosition3D.x)
                _progressRect.anchoredPosition3D = _sliderRight.anchoredPosition3D;
        }

        void OnTimer()
        {
            countdown--;
            _timeTxt.text = countdown + "S";
        }

        void OnCompleteTimer()
        {
            if (enableClick)
            {
                Publish(new CheckForUpdatesCompleteEvent());
            }
        }
        void OnImageChange()
        {
            var index = 0;
            if (texture2ds.Length > 0)
            {
                // The int overload excludes its upper bound, so 4 textures give an index of 0 to
                // 3. The Length check keeps an empty array from being indexed.
                index = Random.Range(0, texture2ds.Length);
                UnityUtils.ChangeImageSprite(_backGround, texture2ds[index]);               
            }
        }

        void Tip_OnClick(GameObject obj)
        {         
            enableClick = false;
            Publish(new CheckForUpdatesCompleteEvent());
        }

        void DestroyTimer()
        {
            // Without a TimerService instance nothing is handed back.
            if (!TimerService.HasInstance)return;
            if (_timer != null)
                TimerService.Instance.ReturnTimer(_timer);
            if (_countdowntimer!=null)
                TimerService.Instance.ReturnTimer(_countdowntimer);
            if (_checkNetTimer!=null)
                TimerService.Instance.ReturnTimer(_checkNetTimer);
        }
    }
}
