/*
 * A rules screen that closes from its Back button and animates in and out along the x axis.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace FensaBex.TaldeTec.View
{
	public class BaseRuleGui : BaseGui 
	{
		// Methods
		public BaseRuleGui()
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
        /// Hides the panel, sets x to -1000 through a zero-length tween that calls base.Open on
        /// completion, then animates x to 0 over 0.35 s so it enters from the left.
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
        /// base.Close is deferred to the completion of a 0.35 s tween to x = -1000, so the panel
        /// slides away before it is closed.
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
