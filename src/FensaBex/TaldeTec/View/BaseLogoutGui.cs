/*
 * A logout screen that slides horizontally as it opens and closes and closes itself from its Back
 * button.
 */
using FensaBex.Common;
using UnityEngine;
using DG.Tweening;

namespace FensaBex.TaldeTec.View
{
	public class BaseLogoutGui : BaseGui 
	{
		// Methods
		public BaseLogoutGui()
            : base() 
        {

		}
		
		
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
        /// The object is hidden and moved to x = -1000 by a zero-length tween whose completion
        /// calls base.Open, and a second tween brings x to 0 over 0.35 s.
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
        /// The panel tweens to x = -1000 over 0.35 s, and base.Close waits for that tween to
        /// complete, so it slides off before closing.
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
