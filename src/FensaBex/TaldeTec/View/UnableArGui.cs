/*
 * Shows a screen whose only control is a back button. Open slides it from anchored X -1000 to 0
 * over 0.35 seconds, and Close slides it back before base.Close runs.
 */
using DG.Tweening;
using UnityEngine;

namespace FensaBex.TaldeTec.View
{
    using FensaBex.Common;

    public class UnableArGui : BaseGui
    {
        public UnableArGui() { }

        public override void Init()
        {
            base.Init();

            var refs = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(refs["Back"]).OnClick += Back_OnClick;
        }

        public override void Open()
        {
            // Kept inactive until the zero-length snap to -1000 completes and base.Open runs.
            _rectTransform.gameObject.SetActive(false);
            _rectTransform.DOAnchorPosX(-1000, 0).OnComplete(() =>
            {
                base.Open();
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

        private void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }
    }
}
