/*
 * Shows the popup that comes before an explore event that has just been found. Init finds child
 * objects, hides the pop plane by scaling it to zero and routes the background, back and start
 * buttons to one OnClick handler. SetArgs takes a FreshExploreEvent, sets the popup text by its
 * type and subtype, clears the other texts and starts a chain of borrowed timers. The first timer
 * loads the explore event and fills the tip and intro, the second scales the pop plane in, and
 * once that tween ends a third runs OnTimer, which wobbles the plane. The start button closes this
 * GUI and opens the next screen, chosen by the same type and subtype.
 */
using System;
using System.ComponentModel;
using Assets.Code.Route.Dto;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;
using uFrame.IOC;
using uFrame.Kernel;
using DG.Tweening;

namespace TaldeTec
{
    /// <summary>
    /// 探索界面前置页面
    /// </summary>
    public class ExplorePreposeGui : BaseGui
    {
        private GameObject startExploreBtn;

        private GameObject bgBtn;
        private GameObject popPlane;

        /// <summary>
        /// This single slot holds the current borrowed timer. Every step calls ClearTimer before
        /// borrowing, so at most one timer is held and each one is returned to TimerService.
        /// </summary>
        private Timer timer;

        /// <summary>
        /// Set by the first scale-in. If SetArgs runs again before Close, OnStartTimer restarts
        /// this tween instead of borrowing a timer. Close clears it.
        /// </summary>
        private Tween tween;

        private Text eventIntro;
        private Text tipTxt;
        private Text popText;
        private ExploreEventDto exploreEventDto;

        private FreshExploreEvent freshExploreEvent;

        private ExploreEventService ExploreEventService;

        private GameObject backBtn;

        public override void Init()
        {
            base.Init();
            var gameObjectRef = GetComponent<GameObjectRef>();
            bgBtn = gameObjectRef["BG"];
            startExploreBtn = gameObjectRef["StartExploreBtn"];

            popPlane = gameObjectRef["PopPlane"];

            backBtn = gameObjectRef["BackBtn"];

            eventIntro = gameObjectRef["EventIntro"].GetComponent<Text>();
            tipTxt = gameObjectRef["TipText"].GetComponent<Text>();
            popText = gameObjectRef["PopText"].GetComponent<Text>();

            // The plane starts at scale zero, so the popup stays invisible until OnTweenTimer
            // scales it to 1.
            popPlane.transform.localScale = Vector3.zero;

            EventTriggerListener.Get(bgBtn).OnClick += OnClick;
            EventTriggerListener.Get(backBtn).OnClick += OnClick;
            EventTriggerListener.Get(startExploreBtn).OnClick += OnClick;


            ExploreEventService = uFrameKernel.Container.Resolve<ExploreEventService>();
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // args[0] must be a FreshExploreEvent. With any other type, 'as' yields null and the
            // next line throws NullReferenceException.
            freshExploreEvent = args[0] as FreshExploreEvent;
            // ExploreType 2 reads the subtype as ExploreNormalType, and any other type reads it as
            // ExploreImportantType. A subtype with no text case leaves popText as it was, either
            // from an earlier open or as set in the prefab.
            if (freshExploreEvent.ExploreType == 2)
            {
                ExploreNormalType exploreNormalType = (ExploreNormalType)freshExploreEvent.ExploreSubType;
                switch (exploreNormalType)
                {
                    case ExploreNormalType.History:
                        popText.text = "这里有历史物件";
                        break;
                    case ExploreNormalType.Scenery:
                        break;
                    case ExploreNormalType.Relic:
                        break;
                    case ExploreNormalType.Ruin:
                        break;
                    case ExploreNormalType.Animal:
                        break;
                    default:
                        break;
                }
            }
            else
            {
                ExploreImportantType importantType = (ExploreImportantType)freshExploreEvent.ExploreSubType;
                switch (importantType)
                {
                    case ExploreImportantType.Culture:
                        popText.text = "这里有文化驿站";
                        break;
                    case ExploreImportantType.Figure:

                        break;
                    case ExploreImportantType.Person:
                        popText.text = "这里有人物踪迹";
                        break;
                    case ExploreImportantType.Tape:
                        popText.text = "这里有录音带";
                        break;
                    default:
                        break;
                }
            }

            // These resets run on every open, because the same instance keeps its texts and the
            // pop plane's scale between opens.
            tipTxt.text = string.Empty;
            eventIntro.text = string.Empty;
            popPlane.transform.localScale = Vector3.zero;
            tipTxt.gameObject.SetActive(false);

            // The start button stays hidden until OnStartTimer has loaded the event data.
            startExploreBtn.SetActive(false);

            UpdateExploreEventInfo();
        }


        public override void OnAppearStart()
        {
            ShowStyle = ShowStyle.MoveDown;
            Debug.Log("OnAppearStart");

        }

        public override void OnAppearEnd()
        {
            Debug.Log("OnAppearEnd");
        }

        public override void OnDisappearStart()
        {
            Debug.Log("OnDisappearStart");
        }

        public override void OnDisappearEnd()
        {
            Debug.Log("OnDisappearEnd");
        }

        private void UpdateExploreEventInfo()
        {
            // Returns any timer left from an earlier open before the first timer of this chain is
            // borrowed.
            ClearTimer();
            timer = TimerService.Instance.BorrowTimer(2, 1);
            timer.onTimer += OnStartTimer;
            timer.Play();
        }

        private async void OnStartTimer()
        {
            // If no event is found, the method logs an error and stops. The start button then
            // stays hidden and the pop plane stays at scale zero.
            exploreEventDto = await ExploreEventService.GetExploreEventByExploreId(freshExploreEvent.ExploreId);
            if (exploreEventDto == null)
            {
                Debug.LogError("探索事件表配置缺失");
                return;
            }

            startExploreBtn.SetActive(true);

            tipTxt.text = exploreEventDto.Tip;

            // A tip made only of whitespace counts as empty, so its text object is hidden.
            if (string.IsNullOrEmpty(tipTxt.text.Trim()))
            {
                tipTxt.gameObject.SetActive(false);
            }
            else
            {
                tipTxt.gameObject.SetActive(true);
            }
            eventIntro.text = exploreEventDto.EventIntroduction;

            if (tween != null)
            {
                tween.Restart();
            }
            else
            {
                // Returns the timer that just fired this handler before the next one is borrowed.
                ClearTimer();
                timer = TimerService.Instance.BorrowTimer(1.5f, 1);
                timer.onTimer += OnTweenTimer;
                timer.Play();
            }
        }

        private void ClearTimer()
        {
            if (timer != null)
            {
                TimerService.Instance.ReturnTimer(timer);
                timer = null;
            }
        }

        private void OnTweenTimer()
        {
            // Scales the plane from its current scale to 1 over 0.5 seconds with an elastic ease.
            // OnComplete then starts the wobble timer.
            tween = popPlane.transform.DOScale(1f, 0.5f).SetEase(Ease.InOutElastic);
            tween.OnComplete(OnComplete);
        }

        protected override void OnDestroy()
        {
            if (timer != null)
            {
                TimerService.Instance.ReturnTimer(timer);
                timer = null;
            }
            // Removes the three handlers added in Init from the listeners on these objects.
            EventTriggerListener.Get(backBtn).OnClick -= OnClick;
            EventTriggerListener.Get(bgBtn).OnClick -= OnClick;
            EventTriggerListener.Get(startExploreBtn).OnClick -= OnClick;
        }


        public override void Close()
        {
            base.Close();
            ClearTimer();
            // Dropping the reference means the next open scales in through the timer path again.
            tween = null;
        }

        private void OnComplete()
        {
            ClearTimer();

            // The timer borrowed here calls OnTimer, which plays the wobble.
            timer = TimerService.Instance.BorrowTimer(5, 0);
            timer.onTimer += OnTimer;
            timer.Play();
        }

        private void OnTimer()
        {
            // The sequence rotates the plane about z to 15 degrees, then to -15, then back to 0.
            // It takes 0.3 + 0.6 + 0.3 = 1.2 seconds.
            var tween1 = DOTween.Sequence();

            tween1.Append(popPlane.transform.DORotateQuaternion(Quaternion.Euler(0f, 0f, 15f), 0.3f))
                .Append(popPlane.transform.DORotateQuaternion(Quaternion.Euler(0f, 0f, -15f), 0.6f))
                .Append(popPlane.transform.DORotateQuaternion(Quaternion.Euler(0f, 0f, 0), 0.3f));
        }

        /// <summary>
        /// One handler serves all three buttons and tells them apart by the clicked object.
        /// </summary>
        private async void OnClick(GameObject obj)
        {
            if (bgBtn == obj)
            {
                GuiManager.Instance.Close(this);
            }
            else if (startExploreBtn == obj)
            {
                // The GUI closes before the role is fetched. It stays closed even when no role is
                // found and no next screen opens.
                GuiManager.Instance.Close(this);

                if (freshExploreEvent.ExploreType == 2)
                {
                    ExploreNormalType exploreNormalType = (ExploreNormalType)freshExploreEvent.ExploreSubType;
                    switch (exploreNormalType)
                    {
                        case ExploreNormalType.History:
                            // History here and Person below both fetch the role and open
                            // ExploreARGui only when one is found. Culture opens
                            // ExploreQuestionGui and Tape opens ExploreTapGui with the explore id.
                            // Every other subtype opens nothing.
                            var roleDto = await ExploreEventService.GetExploreRoleByExploreId(freshExploreEvent.ExploreId);
                            if (roleDto != null)
                            {
                                GuiManager.Instance.Open<ExploreARGui>(freshExploreEvent, roleDto);
                            }
                            break;
                        case ExploreNormalType.Scenery:
                            break;
                        case ExploreNormalType.Relic:
                            break;
                        case ExploreNormalType.Ruin:
                            break;
                        case ExploreNormalType.Animal:
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    ExploreImportantType importantType = (ExploreImportantType)freshExploreEvent.ExploreSubType;
                    switch (importantType)
                    {
                        case ExploreImportantType.Culture:
                            GuiManager.Instance.Open<ExploreQuestionGui>(freshExploreEvent.ExploreId);
                            break;
                        case ExploreImportantType.Figure:
                            break;
                        case ExploreImportantType.Person:
                            var roleDto =
                                await ExploreEventService.GetExploreRoleByExploreId(freshExploreEvent.ExploreId);
                            if (roleDto != null)
                            {
                                GuiManager.Instance.Open<ExploreARGui>(freshExploreEvent, roleDto);
                            }
                            break;
                        case ExploreImportantType.Tape:
                            GuiManager.Instance.Open<ExploreTapGui>(freshExploreEvent.ExploreId);
                            break;
                        default:
                            break;
                    }
                }


            }
            else if (backBtn == obj)
            {
                GuiManager.Instance.Close(this);
            }
        }
    }
}
