/*
 * Shows a customer-contact screen that slides in from the left when opened and slides back out
 * before closing. Init adds a shared header and wires two buttons that each open a fixed telephone
 * URL.
 */
using System;
using DG.Tweening;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using uFrame.Kernel;

namespace TaldeTec
{
    public class CustomerGui : BaseGui
    {
        public override void Init()
        {
            base.Init();
            // The GameObjectRef looks up child objects by key, so "Header", "Top11" and "Top12"
            // must exist on this prefab.
            var _refs = GetComponent<GameObjectRef>();
            OpenHeader(_refs);
            EventTriggerListener.Get(_refs["Top11"]).OnClick += Top11_OnClick;
            EventTriggerListener.Get(_refs["Top12"]).OnClick += Top12_OnClick;

        }

        /// <summary>
        /// async void, so Init returns before the header is created and any exception here is not
        /// seen by the caller.
        /// </summary>
        async void OpenHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(
                refs["Header"].transform);
            header.Init(this,"联系客服", GuiHeader.BackType.Normal);
        }

        /// <summary>
        /// The panel is hidden and jumped to x = -1000 with a zero-length tween, and base.Open runs
        /// when that jump completes, while a second tween slides it back to x = 0 over 0.35 s.
        /// </summary>
        public override void Open()
        {
            _rectTransform.gameObject.SetActive(false);
            _rectTransform.DOAnchorPosX(-1000, 0).OnComplete(() =>
            {
            base.Open();
            });
            _rectTransform.DOAnchorPosX(0, 0.35f);
        }

        public override void Close()
        {
            // base.Close waits until the 0.35 s slide to x = -1000 has finished.
            _rectTransform.DOAnchorPosX(-1000, 0.35f).OnComplete(() =>
            {
                base.Close();
            });
        }

        void Top11_OnClick(GameObject obj)
        {
            Application.OpenURL("tel:110");
        }

        void Top12_OnClick(GameObject obj)
        {
            Application.OpenURL("tel:120");
        }
    }
}
