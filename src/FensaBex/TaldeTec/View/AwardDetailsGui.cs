/*
 * Shows one award's details and runs its exchange flow. SetData hands the award to AwardDetailView
 * and ExchangeAwardView, then starts a coroutine that resizes the scroll content once the award
 * content has a height. Init finds child objects by name through GameObjectRef, wires the click
 * handlers and subscribes to AddUserAwardEvent; Open hides the confirm panel and sets the hint
 * from the login state. The exchange button copies the cost into the confirm panel, whose button
 * checks the cost against the displayed user grade before calling Exchange, and the event handler
 * reports the result and refreshes the grade.
 */
using FensaBex.Common;
using TaldeTec;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Assets.Code.Grade.Services;
using UnityEngine.UI;
using UniRx;
using uFrame.Kernel;

namespace FensaBex.TaldeTec.View
{
    public class AwardDetailsGui : BaseGui
    {
        public AwardDetailView AwardDetailView;
        public UserGradeView UserGradeView;
        public ExchangeAwardView ExchangeAwardView;

        /// <summary>
        /// Confirm-exchange panel: Reset and CloseExchange_OnClick hide it, and GetAward_OnClick
        /// shows it for logged-in users.
        /// </summary>
        private GameObject mExchange;
        private Text mGradeText;
        private Text mAwardGradeText;
        private Text mUserGrade;
        /// <summary>
        /// Hint shown by Reset only while the user is not logged in.
        /// </summary>
        private GameObject mAwardHintToast;
        /// <summary>
        /// GetSize sets _Content's height to _Middle's height plus _AwardContent's height.
        /// </summary>
        public GameObject _Content;
        public GameObject _Middle;
        public GameObject _AwardContent;

        // Methods
        public AwardDetailsGui()
            : base()
        {

        }


        public override void Init()
        {
            base.Init();

            // Each key must exist on the GameObjectRef, and Init must run before Open or any
            // click, since they use the fields filled here.
            var refs = GetComponent<GameObjectRef>();
            mExchange = refs["Exchange"];
            mAwardHintToast = refs["AwardHintToast"];
            mGradeText = refs["Cost"].GetComponent<Text>();
            mAwardGradeText = refs["AwardGrade"].GetComponent<Text>();
            mUserGrade = refs["UserGrade"].GetComponent<Text>();

            EventTriggerListener.Get(refs["Back"]).OnClick += Back_OnClick;
            EventTriggerListener.Get(refs["GetAward"]).OnClick += GetAward_OnClick;
            EventTriggerListener.Get(refs["Close"]).OnClick += CloseExchange_OnClick;
            EventTriggerListener.Get(refs["GetBtn"]).OnClick += GetBtn_OnClick;
            EventTriggerListener.Get(refs["AwardHintToast"]).OnClick += AwardHintToast_OnClick;

            //添加订阅事件
            uFrameKernel.EventAggregator.GetEvent<AddUserAwardEvent>().Subscribe(HandleOnAddAwardEvent).DisposeWith(this);
        }



        public override void Open()
        {
            base.Open();
            // Reset runs on every open, so a confirm panel left visible on the last visit is
            // hidden again.
            Reset();
        }

        private void Reset()
        {
            mExchange.SetActive(false);
            if (UserService.Instance.IsLogin())
            {
                mAwardHintToast.SetActive(false);
            }
            else
            {
                mAwardHintToast.SetActive(true);
            }
        }

        //返回按钮
        private void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }

        //设置数据
        public void SetData(AwardStore awardStore)
        {
            AwardDetailView.SetData(awardStore);
            ExchangeAwardView.SetData(awardStore.AwardId);
            // The sizes depend on content that SetData has just assigned, so the resize waits in a
            // coroutine instead of reading them now.
            StartCoroutine(GetSize());
        }

        //刷新用户积分
        private void RefreshUserGrade()
        {
            UserGradeView.RefreshData();
        }

        //兑换按钮
        private void GetAward_OnClick(GameObject obj)
        {
            if (!UserService.Instance.IsLogin())
            {
                Toast.Instance.ShowMessage("请先登录");
                return;
            }
            // The grade view reloads before the panel appears, and the cost label is copied into
            // the panel's own label.
            RefreshUserGrade();
            mAwardGradeText.text = mGradeText.text;
            mExchange.SetActive(true);
        }

        //关闭兑换系统
        private void CloseExchange_OnClick(GameObject obj)
        {
            mExchange.SetActive(false);
        }

        //兑换奖励按钮
        private void GetBtn_OnClick(GameObject obj)
        {
            print("我的兑换");
            // Both values are parsed from display strings; int.Parse throws if either text is
            // empty or not a whole number. The cost is the bound view model's: SetData writes the
            // view's own field only before the view is bound.
            var grade = int.Parse(AwardDetailView.AwardDetail.AwardGrade);
            // Equal values pass: a cost of 100 against a grade of 100 goes ahead, while 101
            // against 100 shows the not-enough-points toast.
            if (grade > int.Parse(mUserGrade.text))
            {
                Toast.Instance.ShowMessage("积分不足");
                return;
            }

            // The result comes back later as an AddUserAwardEvent, handled by
            // HandleOnAddAwardEvent.
            ExchangeAwardView.Exchange();
        }

        //兑换奖励事件
        private void HandleOnAddAwardEvent(AddUserAwardEvent evt)
        {
            if (evt.isSucceed)
            {
                Toast.Instance.ShowMessage("兑换奖励成功");
                RefreshUserGrade();
                // Invoke finds ToMyAward by name after 2 seconds, so renaming that method breaks
                // this call without a compile error.
                Invoke("ToMyAward", 2);
            }
            else
            {
                Toast.Instance.ShowMessage("兑换奖励失败");
            }
        }

        private void ToMyAward()
        {
        }

        //过去享受方式
        private void AwardHintToast_OnClick(GameObject obj)
        {
            if (!UserService.Instance.IsLogin())
            {
                Toast.Instance.ShowMessage("请先登录");
            }
        }

        /// <summary>
        /// Reads both sizes before waiting, waits until _AwardContent has a nonzero height, then
        /// grows _Content and moves it down by half the growth. When the pivot is centred, this
        /// keeps the top edge in place. For example, with content 500, middle 300 and award content
        /// 400, the height becomes 700, a growth of 200, so y drops by 100.
        /// </summary>
        IEnumerator GetSize()
        {

            Vector2 contentSize = _Content.GetComponent<RectTransform>().sizeDelta;
            Vector2 middleSize = _Middle.GetComponent<RectTransform>().sizeDelta;
            // If _AwardContent's height stays zero, the coroutine keeps waiting and never resizes.
            yield return new WaitWhile(()=>ContentSize());
            Vector2 ServiceSize = _AwardContent.GetComponent<RectTransform>().sizeDelta;
            _Content.GetComponent<RectTransform>().sizeDelta = new Vector2(contentSize.x, middleSize.y + ServiceSize.y);
            float xPos = _Content.GetComponent<RectTransform>().anchoredPosition3D.x;
            float zPos = _Content.GetComponent<RectTransform>().anchoredPosition3D.z;
            float yPos = _Content.GetComponent<RectTransform>().anchoredPosition3D.y- (_Content.GetComponent<RectTransform>().sizeDelta.y- contentSize.y)/2;
            _Content.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(xPos, yPos, zPos);
        }
        /// <summary>
        /// Returns true while _AwardContent's height is exactly zero; it is the WaitWhile condition
        /// in GetSize.
        /// </summary>
        bool ContentSize()
        {
            if (_AwardContent.GetComponent<RectTransform>().sizeDelta.y == 0)
            {
                return true;
            }
            return false;
        }
    }
}
