/*
 * Drives the user center screen: it reloads the grade, icon and nickname subviews and routes its
 * buttons by login state. Init wires the click handlers and subscribes to login, logout and
 * personal-info events, tying each subscription to this object. Open slides the panel in from X
 * -1000 and refreshes only from the completion callback, after base.Open has run.
 */
using FensaBex.Common;
using System;
using DG.Tweening;
using UniRx;
using uFrame.Kernel;
using UnityEngine;

namespace FensaBex.TaldeTec.View
{
    using global::TaldeTec;

    public class UserCenterGui : BaseGui
    {
        /// <summary>
        /// Public fields set from outside this class; Refresh and RefreshPersonInfo call into them
        /// without null checks.
        /// </summary>
        public UserCenterMainView UserCenterMainView;
        public UserGradeView UserGradeView;
        public UserIconView UserIconView;
        public NicknameView NicknameView;

        public UserCenterGui() { }

        public override void Init()
        {
            base.Init();

            IsReleaseWhenLogout = false;

            var refs = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(refs["UserDate"]).OnClick += UserDate_OnClick;
            EventTriggerListener.Get(refs["Grade"]).OnClick += Grade_OnClick;
            EventTriggerListener.Get(refs["SignetBook"]).OnClick += Signet_OnClick;
            EventTriggerListener.Get(refs["Award"]).OnClick += Award_OnClick;
            EventTriggerListener.Get(refs["PersonalSetting"]).OnClick += PersonalSetting_OnClick;
            EventTriggerListener.Get(refs["Back"]).OnClick += Back_OnClick;

            // DisposeWith(this) ends each subscription when this object is disposed, so the
            // handlers don't outlive the screen.
            this.OnEvent<global::TaldeTec.LoginEvent>().Subscribe(OnLogin).DisposeWith(this);
            this.OnEvent<global::TaldeTec.LogoutEvent>().Subscribe(OnLogout).DisposeWith(this);
            this.OnEvent<global::TaldeTec.SetPersonalInfoEvent>()
                .Subscribe(RefreshPersonInfo).DisposeWith(this);

        }

        public override void Open()
        {
            _rectTransform.gameObject.SetActive(false);
            _rectTransform.DOAnchorPosX(-1000, 0).OnComplete(() =>
            {
                base.Open();
                // Refresh runs in the snap's completion callback, after base.Open, not before the
                // panel is opened.
                Refresh();
            });
            _rectTransform.DOAnchorPosX(0, 0.35f);
        }

        public override void Close()
        {
            _rectTransform.DOAnchorPosX(-1000, 0.35f).OnComplete(() =>
            {
                base.Close();
            });
        }

        private void OnLogin(LoginEvent evt)
        {
            // Failed logins skip the refresh, while every logout refreshes so the subviews reload
            // their data.
            if (!evt.IsSuccess) return;
            Refresh();
        }

        private void OnLogout(LogoutEvent evt)
        {
            Refresh();
        }

        public override void Refresh()
        {
            UserGradeView.RefreshData();
            UserIconView.RefreshData();
            NicknameView.RefreshData();
        }
        private void RefreshPersonInfo(SetPersonalInfoEvent evt)
        {

            // A personal-info change leaves the grade view alone and reloads only the icon and
            // nickname.
            UserIconView.RefreshData();
            NicknameView.RefreshData();
        }
        private void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }

        private void UserDate_OnClick(GameObject obj)
        {
            // Logged-in users go to the profile editor; anyone else is sent to LoginGui instead.
            if (global::TaldeTec.UserService.Instance.IsLogin())
            {
                GuiManager.Instance.Open<EditPersonalInfoGui>();

            }
            else
            {
                GuiManager.Instance.Open<LoginGui>();
            }

        }

        private void Grade_OnClick(GameObject obj)
        {
            print("积分商城");
        }

        private void Signet_OnClick(GameObject obj)
        {
            print("盖章本");
        }

        private void Award_OnClick(GameObject obj)
        {
            print("我的兑换");
            // Opens LoginGui regardless of login state, unlike the profile and settings buttons.
            GuiManager.Instance.Open<LoginGui>();
        }

        private void PersonalSetting_OnClick(GameObject obj)
        {
            if (global::TaldeTec.UserService.Instance.IsLogin())
            {
                GuiManager.Instance.Open<UserSettingGui>();

            }
            else
            {
                GuiManager.Instance.Open<LoginGui>();
            }

        }
    }
}
