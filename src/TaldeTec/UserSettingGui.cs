/*
 * Settings panel that opens the service, privacy, customer and about-us screens and handles
 * logout. Init wires buttons found by name in a GameObjectRef, and the LogoutEvent subscription is
 * disposed along with this object. The logout button only shows a confirmation panel. When
 * LogoutEvent arrives, the confirmation is hidden, this panel closes and the login screen opens.
 */
using System;
using DG.Tweening;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace TaldeTec
{
    public class UserSettingGui : BaseGui
    {
        private GameObject _logoutConfirmPanel;
        public UserSettingGui()
        {

        }

        public override void Init()
        {
            base.Init();
            IsReleaseWhenLogout = false;
            GameObjectRef goRef = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(goRef["Back"]).OnClick += Back_OnClick;
            goRef["System"].GetComponent<Toggle>().onValueChanged.AddListener(SystemToggle);
            EventTriggerListener.Get(goRef["Service"]).OnClick += Service_OnClick;
            EventTriggerListener.Get(goRef["Privacy"]).OnClick += Privacy_OnClick;
            EventTriggerListener.Get(goRef["Customer"]).OnClick += Customer_OnClick;
            EventTriggerListener.Get(goRef["AboutUs"]).OnClick += AboutUs_OnClick;
            EventTriggerListener.Get(goRef["Logout"]).OnClick += Logout_OnClick;
            _logoutConfirmPanel = goRef["LogoutConfirmPanel"];
            this.OnEvent<LogoutEvent>().Subscribe(LogoutEnd).DisposeWith(this);
        }

        public override void Open()
        {
            // Open hides the panel and jumps it to x = -1000 with a zero-length tween whose
            // completion runs base.Open. It then slides the panel to x = 0 over 0.35 seconds, so
            // the panel enters from the left.
            _rectTransform.gameObject.SetActive(false);
            _rectTransform.DOAnchorPosX(-1000, 0, false).OnComplete(() => base.Open());
            _rectTransform.DOAnchorPosX(0, 0.35f);
        }

        public override void Close()
        {
            // base.Close runs only after the 0.35 second slide back to x = -1000 completes, so the
            // panel stays visible while it leaves.
            _rectTransform.DOAnchorPosX(-1000, 0.35f, false).OnComplete(() => base.Close());
        }

        private void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }

        private void SystemToggle(bool ison)
        {
            // Only switching the toggle off reacts, by showing a toast message; switching it on
            // does nothing.
            if (!ison)
            {
                Toast.Instance.ShowMessage("暂未开放");
            }
        }

        private void Service_OnClick(GameObject obj)
        {
            print("服务");
            GuiManager.Instance.Open<FensaBex.TaldeTec.View.LawGui>();
        }

        private void Privacy_OnClick(GameObject obj)
        {
            print("隐私");
            GuiManager.Instance.Open<PrivacyContractGui>();
        }

        private void Customer_OnClick(GameObject obj)
        {
            print("客服");
            GuiManager.Instance.Open<CustomerGui>();
        }

        private void AboutUs_OnClick(GameObject obj)
        {
            print("关于我们");
            GuiManager.Instance.Open<FensaBex.TaldeTec.View.AboutUsGui>();
        }

        private void Logout_OnClick(GameObject obj)
        {
            _logoutConfirmPanel.SetActive(true);
        }

        private void LogoutEnd(LogoutEvent evt)
        {
            // Hides the confirmation panel that Logout_OnClick showed, then swaps this screen for
            // LoginGui.
            _logoutConfirmPanel.SetActive(false);
            GuiManager.Instance.Close(this);
            GuiManager.Instance.Open<LoginGui>();
        }
    }
}
