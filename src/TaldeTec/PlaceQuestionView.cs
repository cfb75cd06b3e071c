/*
 * Turns question view-model changes into on-screen state. Dialog text goes to a DialogFrame,
 * AnswserType picks one of two answer layouts by scale, and IsAnswering shows or hides the next
 * button. A non-empty EndTip sets IsEnd and calls EndHandle.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UnityEngine.UI;
using FensaBex.Common;

namespace TaldeTec
{
    public class PlaceQuestionView : PlaceQuestionViewBase
    {
        public Action EndHandle;

        [SerializeField] private DialogFrame _dialog;
        [SerializeField] private GameObject[] _answerType;
        [SerializeField] private GameObject _nextBtnGo;

        public bool IsEnd { get;  set; }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
         
        }

        public override void DialogShowChanged(string arg1)
        {
            base.DialogShowChanged(arg1);
            _dialog.SetContent(arg1);
        }

        public override void AnswserTypeChanged(int arg1)
        {
            base.AnswserTypeChanged(arg1);
            if (arg1 < 0) return;
            // A value of 0 shows layout 0 and hides layout 1. A value of 1 does the reverse, since
            // (1+1)%2 is 0. Negative values leave both layouts as they are.
            _answerType[0].transform.localScale = (arg1 + 1) % 2 * Vector3.one;
            _answerType[1].transform.localScale = arg1 * Vector3.one;
        }

        public override void IsAnsweringChanged(int arg1)
        {
            base.IsAnsweringChanged(arg1);
            // A value of 1 shrinks the next button to zero, and 0 shows it at full scale.
            _nextBtnGo.transform.localScale = (1- arg1) * Vector3.one;
        }

        public override void EndTipChanged(string arg1)
        {
            base.EndTipChanged(arg1);
            if (!string.IsNullOrEmpty(arg1))
            {
                // IsEnd is set even when no EndHandle is attached, and this class never sets it
                // back to false.
                IsEnd = true;
                if (EndHandle != null)
                    EndHandle();
            }
        }
    }
}
