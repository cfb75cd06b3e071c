/*
 * Runs a quiz at one explore point. RefreshData, triggered by RefreshQuestionViewEvent, fetches
 * the dialog lines and then the questions over REST and resets the view model. Each RefreshProcess
 * step shows the next dialog line and, while questions remain, the next question. A
 * CheckRightEvent asks the server whether the chosen option is right, shows the explanation and
 * locks the options. The _goNext flag keeps steps and answers alternating, and the step after the
 * last question records the score and marks the route complete.
 */
using System;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using System.Linq;
using UniRx;
using UnityEngine;

namespace TaldeTec
{
    public class PlaceQuestionController : PlaceQuestionControllerBase
    {
        [uFrame.IOC.Inject]
        public RestService RestService;

        [uFrame.IOC.Inject]
        public RouteService RouteService;

        private PlaceQuestionViewModel _quesVM;
        private List<ExploreDialogDto> _dialogs = null;
        private List<ExploreQuetionDto> _questions = null;
        /// <summary>
        /// Step count that ends the quiz: the question count plus one, set in ResetMember.
        /// </summary>
        private int _allProcess = 0;
        /// <summary>
        /// Last explore id received, kept so that InitializePlaceQuestion can request it again for
        /// a view model that appears later.
        /// </summary>
        private int _exploreId = 0;
        #region Tip 提示词/格式化文本
        private const string FirstNote = "文化驿站是考验文化守护者的知识，考官会设下各类考题，来看看有什么有趣的事吧！";
        private const string TipFormat = "第{0}/{1}问";
        private const string ResultFormat = "你答对了{0}/{1}题目";
        private const string RightSay = "真棒，答对了：\n<color=#3F81E2>{0}</color>";
        private const string WrongSay = "答错了：\n<color=#3F81E2>{0}</color>";
        #endregion
        /// <summary>
        /// Set by ResetMember and by each answer check, and cleared by each step, so steps and
        /// answers alternate.
        /// </summary>
        private bool _goNext = true;
        /// <summary>
        /// Option prefixes in slot order, indexed 0 to 3; for example, an OptionA of Paris becomes
        /// A.Paris.
        /// </summary>
        private readonly string[] _answerFormat = new string[] { "A.{0}", "B.{0}", "C.{0}", "D.{0}" };

        public PlaceQuestionController() : base()
        {
        }

        public override void Setup()
        {
            base.Setup();
            this.OnEvent<RefreshQuestionViewEvent>().Subscribe(RefreshData);
            this.OnEvent<RefreshProcess>().Subscribe(UpdateProcessHandle);
            this.OnEvent<CheckRightEvent>().Subscribe(CheckRightHandle);
        }

        public override void InitializePlaceQuestion(PlaceQuestionViewModel viewModel)
        {
            base.InitializePlaceQuestion(viewModel);
            _quesVM = viewModel;
            // Starts RefreshData through the subscription made in Setup, reloading data for the
            // last known explore id.
            this.Publish(new RefreshQuestionViewEvent() { ExploreId = _exploreId });
        }

        private async void RefreshData(RefreshQuestionViewEvent evt)
        {
            _exploreId = evt.ExploreId;
            if (_quesVM == null) return;
            _quesVM.ExploreId = _exploreId; _quesVM.DialogProcess = 0; _quesVM.QuestionProcess = 0;
            var param = new Dictionary<string, string>() { { "exploreId", _quesVM.ExploreId.ToString() } };
            var dialogResult = await RestService.Get<List<ExploreDialogDto>>("/services/app/ExploreEvent/GetDialogs", param);
            _dialogs = dialogResult?.Result;
            if (_dialogs == null) return;
            // Shows the first dialog line right away, leaving DialogProcess at 1 before the
            // questions are fetched.
            RefreshDialog();
            param = new Dictionary<string, string>() { { "exploreId", _quesVM.ExploreId.ToString() } };
            var QuestionResult = await RestService.Get<List<ExploreQuetionDto>>("/services/app/ExploreEvent/GetQuestions", param);
            _questions = QuestionResult?.Result;
            if (_questions == null) return;
            ResetMember();
        }

        void ResetMember()
        {
            _quesVM.IsComplete = false; _goNext = true; _quesVM.EndTip = string.Empty;
            _quesVM.RighAnswer = 0; _quesVM.IsAnswering = 0;
            _quesVM.Question = FirstNote; _allProcess = _questions.Count + 1;
            _quesVM.Tip = string.Format(TipFormat, _quesVM.QuestionProcess, _questions.Count);
        }

        private async void UpdateProcessHandle(RefreshProcess evt)
        {
            // Ignores steps until the current answer has been checked, and while no questions are loaded.
            if (!_goNext || _questions == null) return;
            // DialogProcess stops growing once the dialog lines run out, so this end branch needs
            // at least _allProcess lines. With 3 questions, loading leaves DialogProcess at 1 and
            // the three question steps raise it to 4. The next step, after the last answer, ends
            // the quiz.
            if (_quesVM.DialogProcess == _allProcess)
            {
                _quesVM.EndTip = string.Format(ResultFormat, _quesVM.RighAnswer, _questions.Count);
                // The score text is set before the route call, and the map refresh is published
                // only if the route service reports completion.
                _quesVM.IsComplete = await RouteService.SetRouteExploreComplete(_quesVM.ExploreId);
                if (_quesVM.IsComplete)
                {
                    this.Publish(new RreshMapPointInfoEvent_Receive { });
                }
            }
            _goNext = false;
            RefreshDialog();
            // Once QuestionProcess reaches the question count, no new questions are shown and only
            // dialog lines advance.
            if (_quesVM.DialogProcess > 0 && _quesVM.QuestionProcess != _questions.Count)
                RefreshQuestion();
        }

        private async void CheckRightHandle(CheckRightEvent evt)
        {   
            // Set before the request, so the next step is unlocked even if the result comes back
            // null.
            _goNext = true;
            // Flips the flag that RefreshQuestion flipped when it showed the question, returning
            // it to its earlier value.
            _quesVM.IsAnswering = (_quesVM.IsAnswering + 1) % 2;
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("answerId", evt.OptionId.ToString());
            param.Add("questionId", _quesVM.QuestionId.ToString());
            var result = await RestService.Get<bool>("/services/app/ExploreEvent/GetIsOptionRight", param);
            if (result != null)
            {
                RefreshQuestionExplain(result.Result);
                this.Publish(new EnableAnswerEvent { cantouch = false });
                this.Publish(new RefreshOptionStateEvent { OptionIndex = evt.OptionIndex, IsRight = result.Result ? 1 : 0 });
            }
            return;
        }

        void RefreshDialog()
        {
            if (_dialogs == null || _dialogs.Count == 0) return;
            if (_quesVM.DialogProcess < _dialogs.Count)
            {
                _quesVM.DialogShow = _dialogs[_quesVM.DialogProcess].Contnent;
                _quesVM.DialogProcess++;
            }
        }

        void RefreshQuestionExplain(bool isRight)
        {
            if (isRight) _quesVM.RighAnswer++;
            // RefreshQuestion has already advanced QuestionProcess, so the question being answered
            // is one behind it; after the first question the counter is 1, which gives index 0.
            int questionIndex = _quesVM.QuestionProcess - 1;
            if (questionIndex < _questions.Count)
            {
                _quesVM.DialogShow = string.Format(isRight ? RightSay : WrongSay, _questions[questionIndex].Explain);
            }
        }

        void RefreshQuestion()
        {
            if (_questions == null || _questions.Count == 0) return;
            if (_quesVM.QuestionProcess < _questions.Count)
            {
                _quesVM.IsAnswering = (_quesVM.IsAnswering + 1) % 2;
                ExploreQuetionDto question = _questions[_quesVM.QuestionProcess];
                _quesVM.Question = question.Question;
                _quesVM.QuestionId = question.Id;
                // A missing third option selects the two-option layout with the Type1 items.
                // Otherwise the four-option layout is used, and each empty option gets null
                // content.
                if (string.IsNullOrEmpty(question.OptionC))
                {
                    _quesVM.AnswserType = NoteExploreMenber.OptionStyle.ABOption;
                    _quesVM.OptionAType1.Content = string.Format(_answerFormat[0], question.OptionA);
                    _quesVM.OptionBType1.Content = string.Format(_answerFormat[1], question.OptionB);
                }
                else
                {
                    _quesVM.AnswserType = NoteExploreMenber.OptionStyle.ABCDOption;
                    _quesVM.OptionAType2.Content = string.IsNullOrEmpty(question.OptionA) ? null : string.Format(_answerFormat[0], question.OptionA);
                    _quesVM.OptionBType2.Content = string.IsNullOrEmpty(question.OptionB) ? null : string.Format(_answerFormat[1], question.OptionB);
                    _quesVM.OptionCType2.Content = string.IsNullOrEmpty(question.OptionC) ? null : string.Format(_answerFormat[2], question.OptionC);
                    _quesVM.OptionDType2.Content = string.IsNullOrEmpty(question.OptionD) ? null : string.Format(_answerFormat[3], question.OptionD);
                    
                }
                _quesVM.QuestionProcess++;
                // The tip uses the advanced counter, so the first question reads as 1 of the
                // total.
                _quesVM.Tip = string.Format(TipFormat, _quesVM.QuestionProcess, _questions.Count);
            }
            this.Publish(new EnableAnswerEvent { cantouch = true });
        }
    }
}
