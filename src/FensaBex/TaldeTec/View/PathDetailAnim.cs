/*
 * Slides an introduction panel in and out with DOTween when a toggle changes, and rotates an arrow
 * to match. Awake looks up the panel, the arrow and the toggle by name in a GameObjectRef. While
 * mIsPlayingIntroductionAnim is set, a new show or hide kills the running tween and carries on
 * from the panel's current position instead of jumping to a start position. OnDisable puts the
 * panel back at its hidden height, resets the arrow, deactivates the panel and clears the toggle.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Ease = DG.Tweening.Ease;

namespace FensaBex.TaldeTec.View
{
    [ExecuteInEditMode]
    public class PathDetailAnim : MonoBehaviour
    {
        private GameObject mArrow;

        [Header("Introduction")] private GameObject mIntroduction;

        private Toggle mIntroductionBtn;

        private RectTransform mIntroductionRect;

        private GameObject mIntroductionToggle;

        /// <summary>
        /// Set at the start of every show or hide; only the completion of the show tween clears it.
        /// </summary>
        private bool mIsPlayingIntroductionAnim;


        /// <summary>
        /// Seconds that each slide of the panel takes.
        /// </summary>
        [Range(0, 5)] public float IntroductionAnimDuration = 0.8f;

        private void Awake()
        {
            var refs = GetComponent<GameObjectRef>();
            mIntroduction = refs["Introduction"];
            mArrow = refs["Arrow"];
            mIntroductionRect = mIntroduction.GetComponent<RectTransform>();
            mIntroductionBtn = refs["IntroductionBtn"].GetComponent<Toggle>();
            mIntroductionBtn.onValueChanged.AddListener(Introduction_OnClick);
        }

        private void OnDisable()
        {
            mIntroductionRect.DOAnchorPosY(140f, 0);
            mArrow.transform.eulerAngles = Vector3.forward*0;
            mIntroductionRect.gameObject.SetActive(false);
            // If the toggle was on, setting isOn to false raises onValueChanged, which runs
            // HideIntroduction as well.
            mIntroductionBtn.isOn = false;
        }

        private void ShowIntroduction()
        {
            if (mIsPlayingIntroductionAnim)
            {
                // Kills the running tween so the slide continues from wherever the panel is now.
                mIntroductionRect.DOKill();
            }
            else
            {
                // Otherwise the slide starts from y = 110.
                mIntroductionRect.DOAnchorPosY(110f, 0);
            }

            mIsPlayingIntroductionAnim = true;
            mIntroduction.SetActive(true);
            // Slides down to y = -376, easing out so the motion slows near the end.
            mIntroductionRect.DOAnchorPosY(-376f, IntroductionAnimDuration)
                .SetEase(Ease.OutCubic)
                .OnComplete(() => { mIsPlayingIntroductionAnim = false; });
            mArrow.transform.localEulerAngles = Vector3.zero;
            // The arrow turns from 0 to -179 degrees around z over 0.3 s.
            mArrow.transform.DOLocalRotate(new Vector3(0, 0, -179), 0.3f);
        }

        private void HideIntroduction()
        {
            if (mIsPlayingIntroductionAnim)
            {
                mIntroductionRect.DOKill();
            }
            else
            {
                mIntroductionRect.DOAnchorPosY(-377f, 0);
            }

            mIsPlayingIntroductionAnim = true;
            mIntroductionRect.DOAnchorPosY(140f, IntroductionAnimDuration)
                .SetEase(Ease.OutCubic)
                .OnComplete(() => { mIntroduction.SetActive(false); });
            mArrow.transform.localEulerAngles = new Vector3(0, 0, -179);
            mArrow.transform.DOLocalRotate(Vector3.zero, 0.3f);
        }

        /// <summary>
        /// Toggle handler: turning on shows the panel, turning off hides it.
        /// </summary>
        private void Introduction_OnClick(bool isOn)
        {
            if (isOn)
            {
                ShowIntroduction();
            }
            else
            {
                HideIntroduction();
            }
        }
    }
}
