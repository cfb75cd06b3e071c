/*
 * Back-to-top button for a scroll list. It listens for RefreshScrollBtnEnableEvent and shows the
 * button only when the event's DataIndex is greater than 5. On click it calls ResetPosHandle if
 * one is set.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using uFrame.Kernel;
using UniRx;

namespace TaldeTec
{
    public class ResetScrollBtn : uFrameComponent
    {
        [SerializeField] private GameObject _backToTopBtnGo;

        private ScrollRect _dependence;

        public Action ResetPosHandle;

        private const int OpenScrollThrethod = 5;

        private void Awake()
        {
            EventTriggerListener.Get(_backToTopBtnGo).OnClick += BackToTop_OnClick;
            // The event subscription is disposed together with this component.
            uFrameKernel.Instance.OnEvent<RefreshScrollBtnEnableEvent>().Subscribe(RefreshScrollBtnEnableHandle).DisposeWith(this);
        }

        private void RefreshScrollBtnEnableHandle(RefreshScrollBtnEnableEvent evt)
        {
            // For example, DataIndex 5 hides the button and 6 shows it.
            _backToTopBtnGo.transform.localScale = evt.DataIndex > OpenScrollThrethod ? Vector3.one : Vector3.zero;
        }

        private void BackToTop_OnClick(GameObject obj)
        {
            if (ResetPosHandle == null) return;
            ResetPosHandle();
        }
    }
}
