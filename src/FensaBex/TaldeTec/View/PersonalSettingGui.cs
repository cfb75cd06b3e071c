/*
 * Drives a settings screen that slides in from the left and routes its buttons to other screens,
 * to console output, or to a logout confirmation panel. Init resolves UserService from the uFrame
 * container, wires click handlers on the keyed children and caches the confirmation panel. Open
 * and Close animate the panel's anchored X between -1000 and 0 over 0.35 seconds, and base.Open
 * and base.Close run inside tween callbacks.
 */
using System;
using DG.Tweening;
using UnityEngine;

namespace FensaBex.TaldeTec.View
{
    using FensaBex.Common;

    public class PersonalSettingGui : BaseGui
    {
        private GameObject _logoutConfirmPanel;

        public PersonalSettingGui() { }

        public global::TaldeTec.UserService UserService { get; set; }

        public override void Init()
        {
            base.Init();

            UserService = uFrame.Kernel.uFrameKernel.Container.Resolve<global::TaldeTec.UserService>();

            var refs = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(refs["Back"]).OnClick += Back_OnClick;
            EventTriggerListener.Get(refs["Account"]).OnClick += Account_OnClick;
            EventTriggerListener.Get(refs["Help"]).OnClick += Help_OnClick;
            EventTriggerListener.Get(refs["Problem"]).OnClick += Problem_OnClick;
            EventTriggerListener.Get(refs["GoodReputation"]).OnClick += GoodReputation_OnClick;
            EventTriggerListener.Get(refs["Law"]).OnClick += Law_OnClick;
            EventTriggerListener.Get(refs["AboutApp"]).OnClick += AboutApp_OnClick;
            EventTriggerListener.Get(refs["Logout"]).OnClick += Logout_OnClick;

            _logoutConfirmPanel = refs["LogoutConfirmPanel"];
        }

        public override void Open()
        {
            // The panel stays inactive until the zero-length snap to -1000 completes and base.Open
            // runs; the 0.35 s slide to 0 therefore starts from off-screen.
            _rectTransform.gameObject.SetActive(false);
            _rectTransform.DOAnchorPosX(-1000, 0).OnComplete(() =>
            {
                base.Open();
            });
            _rectTransform.DOAnchorPosX(0, 0.35f);

            Refresh();
        }

        public override void Close()
        {
            // base.Close runs only after the 0.35 s slide to -1000 finishes.
            _rectTransform.DOAnchorPosX(-1000, 0.35f).OnComplete(() =>
            {
                base.Close();
            });
        }

        public override void Refresh()
        {
            base.Refresh();
        }

        private void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }

        private async void Account_OnClick(GameObject obj)
        {
            // Awaits the service check. A default password routes to ChangePasswordGui, and any
            // other result routes to AccountSecurityGui.
            if (await UserService.IsDefaultPassword())
            {
                GuiManager.Instance.Open<ChangePasswordGui>();

            }
            else
            {
                GuiManager.Instance.Open<AccountSecurityGui>();
            }

        }

        private void Help_OnClick(GameObject obj)
        {
            print("帮助中心");
        }

        private void Problem_OnClick(GameObject obj)
        {
            print("Problem");
            GuiManager.Instance.Open<OpinionGui>();
        }

        private void GoodReputation_OnClick(GameObject obj)
        {
            print("GoodReputation");
        }

        private void Law_OnClick(GameObject obj)
        {
            print("Law");
            GuiManager.Instance.Open<LawGui>();
        }

        private void AboutApp_OnClick(GameObject obj)
        {
            print("AboutApp");
            GuiManager.Instance.Open<AboutUsGui>();
        }

        private void Logout_OnClick(GameObject obj)
        {
            // Only reveals the confirmation panel; no logout happens in this handler.
            _logoutConfirmPanel.SetActive(true);
        }
    }
}
