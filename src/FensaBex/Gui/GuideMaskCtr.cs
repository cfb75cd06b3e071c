/*
 * Feeds a mask shader on the attached Image's material with where a target sits on screen,
 * described either as a circle (center, range, edge, aspect, alpha) or as a rectangle (four
 * edges). Awake grabs the material and the camera named UICamera, and Start converts world
 * positions to screen fractions and writes them as shader floats. Update calls Start every frame,
 * so the shader follows the target as it moves. In circle mode with mPlayAni set, a coroutine
 * shrinks the range instead of using mCircleRange, and mCircleAni keeps that coroutine from being
 * launched again on each of those frames.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace FensaBex.Gui
{
    public class GuideMaskCtr : MonoBehaviour
    {
        private enum MaskType
        {
            Circle,
            Rect
        }

        [SerializeField]
        private MaskType mMaskType;

        [SerializeField]
        private Material mMaterial;

        [Range(0, 1)]
        [SerializeField]
        private float mAlpha;

        /// <summary>
        /// Current animated range; it starts at 0.3 and PlayCircleMaskAni lowers it by 0.5 per
        /// second until it reaches End, about 0.47 seconds in all.
        /// </summary>
        private float mStart = 0.3f;
        private const float End = 0.066f;

        [SerializeField]
        private RectTransform mTarget;

        [Range(0, 1)]
        [Header("Circle :")]
        [SerializeField]
        private float mCircleRange;

        [Range(0, 1)]
        [SerializeField]
        private float mSilder;

        [Header("Rect :")]
        [SerializeField]
        private Transform[] mRects;

        private Camera mUICam;
        private Material mMakMat;

        [SerializeField]
        private bool mPlayAni = false;

        private Coroutine mCircleAni;

        #region
        private void Awake()
        {
            this.mMakMat = this.GetComponent<Image>().material;
            this.mUICam = GameObject.Find("UICamera").GetComponent<Camera>();
            // Render queue 3000 is Unity's Transparent queue, so the mask draws after opaque
            // geometry.
            mMakMat.renderQueue = 3000;
        }

        /// <summary>
        /// Writes the shrinking range to _CircleRange once per frame; the last value written is the
        /// first one at or below End, e.g. at 60 fps each step is about 0.0083.
        /// </summary>
        private IEnumerator PlayCircleMaskAni()
        {
            while (mStart > End)
            {
                mStart -= Time.deltaTime * .5f;
                mMakMat.SetFloat("_CircleRange", mStart);
                yield return null;
            }
        }

        private void Start()
        {
            // Circle mode places a center from mTarget; the else branch takes its four edges from
            // the mRects markers.
            if (mMaskType == MaskType.Circle)
            {
                if (mUICam == null)
                {
                    return;
                }
                // WorldToScreenPoint gives pixels, and dividing by the screen size turns them into
                // 0–1 fractions, e.g. x 540 on a 1080-wide screen becomes 0.5.
                Vector3 ShowPosInUI = mUICam.WorldToScreenPoint(mTarget.transform.position);
                ShowPosInUI.x /= Screen.width;
                ShowPosInUI.y /= Screen.height;

                mMakMat.SetFloat("_CenterX", ShowPosInUI.x);
                mMakMat.SetFloat("_CenterY", ShowPosInUI.y);
                // With mPlayAni the coroutine owns _CircleRange, so mCircleRange is not written;
                // the null check stops the per-frame Start from launching a second coroutine.
                if (mPlayAni)
                {
                    if (mCircleAni == null)
                    {
                        mCircleAni = StartCoroutine(PlayCircleMaskAni());
                    }
                }
                else
                {
                    mMakMat.SetFloat("_CircleRange", mCircleRange);
                }
                mMakMat.SetFloat("_EdgeRange", mSilder);
                // Passes height over width, e.g. a 1920-high by 1080-wide screen gives about 1.78.
                mMakMat.SetFloat("_ScreenRatio", Screen.height * 1f / Screen.width);
                mMakMat.SetFloat("_Alpha", mAlpha);
            }
            else
            {

                Vector3 ShowPosToUIPos = mUICam.WorldToScreenPoint(mTarget.transform.position);
                // mRects needs at least four markers in the order bottom, left, top, right.
                Vector3 BottomPosInUI = mUICam.WorldToScreenPoint(mRects[0].transform.position);
                Vector3 LeftPosInUI = mUICam.WorldToScreenPoint(mRects[1].transform.position);
                Vector3 TopPosInUI = mUICam.WorldToScreenPoint(mRects[2].transform.position);
                Vector3 RightPosInUI = mUICam.WorldToScreenPoint(mRects[3].transform.position);
                {
                    ShowPosToUIPos.y /= Screen.height;
                    // Bottom and top are scaled by height and left and right by width, and only
                    // the matching component of each is passed on, so every edge lands in 0–1
                    // screen fractions.
                    BottomPosInUI /= Screen.height;
                    TopPosInUI /= Screen.height;
                    LeftPosInUI /= Screen.width;
                    RightPosInUI /= Screen.width;
                    mMakMat.SetFloat("_Bottom", BottomPosInUI.y);
                    mMakMat.SetFloat("_Top", TopPosInUI.y);
                    mMakMat.SetFloat("_Left", LeftPosInUI.x);
                    mMakMat.SetFloat("_Right", RightPosInUI.x);
                }
            }
        }

        /// <summary>
        /// Re-running Start each frame keeps the shader values in step with a moving target, screen
        /// size changes and inspector edits.
        /// </summary>
        private void Update()
        {
            Start();
        }

        private void OnDisable()
        {
            // Coroutines stop when the object is disabled, so let the animation start again on enable.
            mCircleAni = null;
        }
        #endregion
    }
}
