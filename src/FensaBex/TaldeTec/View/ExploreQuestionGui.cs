/*
 * Runs a quiz panel for one explore id, showing and hiding parts by setting localScale to one or
 * zero. SetArgs stores the id on the question view, clears its end flag and publishes a refresh
 * event. Next reveals the tip and question and publishes a progress refresh until the view reports
 * the end, after which Next closes the panel. Events subscribed in Init toggle option clicks and
 * set single option states, and Close restores options and layout for reuse.
 */
using System;
using FensaBex.Common;
using Newtonsoft.Json;
using TaldeTec;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    public class ExploreQuestionGui : BaseGui
    {
        [SerializeField] PlaceQuestionView _view;
        [SerializeField] AnswerView[] _optionBtns;
        Text _dialogText;
        GameObject _noteGo;
        GameObject _nextBtnGo;
        GameObject _tipGo;
        GameObject _endTipGo;
        GameObject _questionGo;
        GameObject _answerType1;
        GameObject _answerType2;
        public override void Init()
        {
            base.Init();
            var gor = GetComponent<GameObjectRef>();
            _tipGo = gor["Tip"];
            _noteGo = gor["Note"];
            _endTipGo = gor["EndTip"];
            _nextBtnGo = gor["NextBtn"];

            _questionGo = gor["Question"];
            _answerType1 = gor["AnswersTypeOne"];
            _answerType2 = gor["AnswersTypeTow"];


            EventTriggerListener.Get(gor["CloseBtn"]).OnClick += Close_Click;
            EventTriggerListener.Get(_nextBtnGo).OnClick += Next_Click;
            // Switches to the end layout: end tip and Next button shown; tip, note, question and
            // both answer groups hidden.
            _view.EndHandle = () =>
            {
                _endTipGo.transform.localScale= Vector3.one ;
                _tipGo.transform.localScale = Vector3.zero ;
                _noteGo.transform.localScale = Vector3.zero ;
                _nextBtnGo.transform.localScale= Vector3.one ;
                _questionGo.transform.localScale= Vector3.zero ;
                _answerType1.transform.localScale= Vector3.zero ;
                _answerType2.transform.localScale= Vector3.zero ;
            };
            // With cantouch false, each option's graphic stops being a raycast target, so the
            // options ignore clicks.
            this.OnEvent<EnableAnswerEvent>().Subscribe(p =>
            {
                foreach (var item in _optionBtns)
                {
                    item.OnClick.raycastTarget = p.cantouch;
                }
            });
            this.OnEvent<RefreshOptionStateEvent>().Subscribe(p =>
            {
                // OptionIndex is used directly as an array index, so it must be below
                // _optionBtns.Length.
                _optionBtns[p.OptionIndex].SetState(p.IsRight);
            });
        }
        public override void SetArgs()
        {
            base.SetArgs();
            // args[0] must be a boxed int, or the cast throws.
            _view._ExploreId = (int) args[0];
            _view.IsEnd = false;
            Publish<RefreshQuestionViewEvent>(new RefreshQuestionViewEvent() { ExploreId = _view._ExploreId });
        }
        public override void Close()
        {
            base.Close();
            // The end layout runs first to hide the question and answers; the lines after it then
            // show the note and Next button again and hide the end tip, so a reopened panel starts
            // from the note.
            _view.EndHandle?.Invoke();
            _noteGo.transform.localScale= Vector3.one ;
            _nextBtnGo.transform.localScale = Vector3.one;
            _endTipGo.transform.localScale= Vector3.zero ;
            foreach (var item in _optionBtns)
            {
                item.OnClick.raycastTarget =true;
                item.Reset();
            }
        }
        void Close_Click(GameObject obj)
        {
            GuiManager.Instance.Close(this);
            GetFigure();
        }
        void Next_Click(GameObject obj)
        {
            // Once the view has marked the end, Next closes the panel.
            if (_view.IsEnd)
            {
                GuiManager.Instance.Close(this);
                GetFigure();
                return;
            }
            _tipGo.transform.localScale= Vector3.one ;
            _noteGo.transform.localScale= Vector3.zero ;
            _questionGo.transform.localScale= Vector3.one ;
            Publish<RefreshProcess>(new RefreshProcess());
        }
        void GetFigure()
        {
            if (_view.PlaceQuestion.IsComplete) { }
        }
    }
}
