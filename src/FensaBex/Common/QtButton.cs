/*
 * Two-state image button. A click reports the current state through OnClick and then flips
 * IsActive. Update, which also runs in edit mode, notices the change and swaps between the active
 * and inactive images and colours.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace FensaBex.Common
{
    [ExecuteInEditMode]
    public class QtButton : MonoBehaviour, IPointerClickHandler
    {
        [Header("按钮图片设置")]
        [Tooltip("激活时所用图片")]
        public UnityEngine.UI.Image ActiveImage;
        [Tooltip("禁用时所用图片")]
        public UnityEngine.UI.Image InactiveImage;
        [Tooltip("激活时图片所用颜色")]
        public Color ActiveImageColor = Color.white;
        [Tooltip("激活时文本所用颜色")]
        public Color ActiveTextColor = Color.black;
        [Tooltip("禁用时图片所用颜色")]
        public Color InactiveImageColor = Color.white;
        [Tooltip("禁用时文本所用颜色")]
        public Color InactiveTextColor = Color.black;
        [Tooltip("按钮是否激活")]
        public bool IsActive = true;

        [Header("按钮文字设置")]
        [Tooltip("按钮文本")]
        public UnityEngine.UI.Text Text;

        public event Action<GameObject, bool> OnClick;

        /// <summary>
        /// Holds the state last applied by Update. It starts false, so a button that starts active
        /// is applied again on its first Update.
        /// </summary>
        private bool mLastState;

        public void OnPointerClick(PointerEventData eventData)
        {
            if (OnClick != null)
            {
                // Handlers receive the state from before the flip.
                OnClick(this.gameObject, IsActive);
            }

            IsActive = !IsActive;
        }

        private void Awake()
        {
            SetState(IsActive);
        }

        private void Update()
        {
            if (mLastState != IsActive)
            {
                // Changes to IsActive, from code or from the Inspector, take effect on the next
                // frame rather than immediately.
                SetState(IsActive);
                mLastState = IsActive;
            }
        }

        /// <summary>
        /// Requires ActiveImage, InactiveImage and Text to be assigned. It shows one image and
        /// recolours both that image and the text.
        /// </summary>
        public void SetState(bool isActive)
        {
            if (isActive)
            {
                InactiveImage.enabled = false;
                ActiveImage.enabled = true;
                ActiveImage.color = ActiveImageColor;
                Text.color = ActiveTextColor;
            }
            else
            {
                ActiveImage.enabled = false;
                InactiveImage.enabled = this.transform ? true : false;
                InactiveImage.color = InactiveImageColor;
                Text.color = InactiveTextColor;
            }
        }

        public void SetText(string text)
        {
            Text.text = text;
        }
    }
}
