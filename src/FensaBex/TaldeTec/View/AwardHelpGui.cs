/*
 * A help screen that slides in from the left when opened, slides out when closed, and closes
 * itself from its Back button.
 */
using FensaBex.Common;
using TaldeTec;
using UnityEngine;
using DG.Tweening;

namespace FensaBex.TaldeTec.View
{
	public class AwardHelpGui : BaseGui 
	{
		// Methods
		public AwardHelpGui()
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
        /// Hides the object and snaps it to x = -1000 with a zero-length tween whose completion
        /// calls base.Open, then tweens x to 0 over 0.35 s, so the panel slides in from the left.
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
        /// Slides back to x = -1000 over 0.35 s; base.Close runs only from that tween's completion,
        /// so the close finishes after the animation.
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
