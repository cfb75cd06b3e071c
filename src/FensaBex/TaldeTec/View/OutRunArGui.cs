/*
 * A screen that closes itself from its Back button and animates in from the left and back out
 * along the x axis.
 */
using FensaBex.Common;
using UnityEngine;
using DG.Tweening;

namespace FensaBex.TaldeTec.View
{
    public class OutRunArGui : BaseGui
    {
        // Methods
        public OutRunArGui()
            : base()
        {}


        public override void Init()
        {
            base.Init();

            var refs = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(refs["Back"]).OnClick += Back_OnClick;
        }

        void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }


        /// <summary>
        /// The object is hidden and set to x = -1000 by a zero-length tween that calls base.Open on
        /// completion, then moved to x = 0 over 0.35 s.
        /// </summary>
        public override void Open()
        {
            _rectTransform.gameObject.SetActive(false);
            _rectTransform.DOAnchorPosX(-1000.0f, 0.0f)
                .OnComplete(() =>
                {
                    base.Open();
                });

            float move_dur = 0.35f;
            _rectTransform.DOAnchorPosX(0.0f, move_dur);
        }



        /// <summary>
        /// Closing starts a 0.35 s tween to x = -1000, and base.Close runs only when that tween
        /// completes.
        /// </summary>
        public override void Close()
        {
            float move_dur = 0.35f;
            _rectTransform.DOAnchorPosX(-1000.0f, move_dur)
                .OnComplete(() =>
                {
                    base.Close();
                });
        }

    }
}
