/*
 * AR help menu: Init wires seven clickable references to handlers, and Open and Close use the same
 * 0.35 second horizontal slide as the other help panels. Back closes this panel through
 * GuiManager. ArFunction, UnableArSignet and AgainAr log a message and open OutRunArGui,
 * UnableArGui and AgainArGui. ArSignet, MissArSignet and HintSignet only print a message.
 */
using UnityEngine;
using FensaBex.Common;
using UnityEngine.UI;
using DG.Tweening;
using TaldeTec;
using UniRx;

namespace FensaBex.TaldeTec.View
{
    public class ArProblemGui : BaseGui
    {
        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            // Each target is looked up by key on this panel's GameObjectRef, and every handler
            // receives the clicked GameObject but none reads it.
            FensaBex.Common.EventTriggerListener.Get(refs["Back"]).OnClick += Back_OnClick;
            FensaBex.Common.EventTriggerListener.Get(refs["ArFunction"]).OnClick += ArFunction_OnClick;
            FensaBex.Common.EventTriggerListener.Get(refs["ArSignet"]).OnClick += ArSignet_OnClick;
            FensaBex.Common.EventTriggerListener.Get(refs["MissArSignet"]).OnClick += MissArSignet_OnClick;
            FensaBex.Common.EventTriggerListener.Get(refs["UnableArSignet"]).OnClick += UnableArSignet_OnClick;
            FensaBex.Common.EventTriggerListener.Get(refs["AgainAr"]).OnClick += AgainAr_OnClick;
            FensaBex.Common.EventTriggerListener.Get(refs["HintSignet"]).OnClick += HintSignet_OnClick;

        }
        public override void Open()
        {
            // The panel is deactivated before the zero-duration tween moves it to x = -1000, and
            // base.Open runs once that tween completes.
            _rectTransform.gameObject.SetActive(false);
            _rectTransform.DOAnchorPosX(-1000f, 0f).OnComplete(() => {
                base.Open();
            });
            _rectTransform.DOAnchorPosX(0, 0.35f);
        }

        public override void Close()
        {
            _rectTransform.DOAnchorPosX(-1000f, 0.35f).OnComplete(() => {
                base.Close();
            });
        }

        private void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }

        private void ArFunction_OnClick(GameObject obj)
        {
            print("ar功能");
            GuiManager.Instance.Open<OutRunArGui>();
        }

        /// <summary>
        /// This handler only writes to the Unity console and opens no panel, and the same holds for
        /// MissArSignet and HintSignet.
        /// </summary>
        private void ArSignet_OnClick(GameObject obj)
        {
            print("去新界面");
        }

        private void MissArSignet_OnClick(GameObject obj)
        {
            print("错过盖章");
        }

        private void UnableArSignet_OnClick(GameObject obj)
        {
            print("无法盖章");
            GuiManager.Instance.Open<UnableArGui>();
        }

        private void AgainAr_OnClick(GameObject obj)
        {
            print("再次ar");
            GuiManager.Instance.Open<AgainArGui>();
        }

        private void HintSignet_OnClick(GameObject obj)
        {
            print("ar盖章");
        }
    }
}
