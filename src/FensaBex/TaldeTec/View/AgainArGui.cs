/*
 * Panel with a single Back button that closes it through GuiManager. It slides in from x = -1000
 * to x = 0 on Open and back to x = -1000 on Close, and each move takes 0.35 seconds.
 */
using UnityEngine;
using FensaBex.Common;
using UnityEngine.UI;
using DG.Tweening;
using TaldeTec;
using UniRx;

namespace FensaBex.TaldeTec.View
{
    public class AgainArGui : BaseGui
    {
        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            FensaBex.Common.EventTriggerListener.Get(refs["Back"]).OnClick += Back_OnClick;
            
        }
        public override void Open()
        {
            _rectTransform.gameObject.SetActive(false);
            _rectTransform.DOAnchorPosX(-1000f, 0f).OnComplete(() => {
                base.Open();
            });
            _rectTransform.DOAnchorPosX(0, 0.35f);
        }

        public override void Close()
        {
            // The panel stays active while it slides, and base.Close runs only when the tween
            // completes.
            _rectTransform.DOAnchorPosX(-1000f, 0.35f).OnComplete(() => {
                base.Close();
            });
        }

        private void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }
    }
}
