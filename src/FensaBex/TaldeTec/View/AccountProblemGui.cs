/*
 * Account help panel that slides in and out horizontally and routes its three buttons. Back closes
 * it through GuiManager, while Logout and Rule log a message and open the logout or rule panel.
 */
using UnityEngine;
using FensaBex.Common;
using UnityEngine.UI;
using DG.Tweening;
using TaldeTec;
using UniRx;

namespace FensaBex.TaldeTec.View
{
    public class AccountProblemGui : BaseGui
    {
        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            FensaBex.Common.EventTriggerListener.Get(refs["Back"]).OnClick += Back_OnClick;
            FensaBex.Common.EventTriggerListener.Get(refs["Logout"]).OnClick += Logout_OnClick;
            FensaBex.Common.EventTriggerListener.Get(refs["Rule"]).OnClick += Rule_OnClick;

        }
        public override void Open()
        {
            // The panel is deactivated first. The zero-length tween then puts it at x = -1000 and
            // calls base.Open when it completes, and the 0.35 second tween slides it to x = 0.
            _rectTransform.gameObject.SetActive(false);
            _rectTransform.DOAnchorPosX(-1000f, 0f).OnComplete(() => {
                base.Open();
            });
            _rectTransform.DOAnchorPosX(0, 0.35f);
        }

        public override void Close()
        {
            // base.Close waits until the 0.35 second slide back to x = -1000 has finished.
            _rectTransform.DOAnchorPosX(-1000f, 0.35f).OnComplete(() => {
                base.Close();
            });
        }

        private void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }

        private void Logout_OnClick(GameObject obj)
        {
            print("如何退出");
            GuiManager.Instance.Open<BaseLogoutGui>();
        }

        private void Rule_OnClick(GameObject obj)
        {
            print("管理规则");
            GuiManager.Instance.Open<BaseRuleGui>();
        }
    }
}
