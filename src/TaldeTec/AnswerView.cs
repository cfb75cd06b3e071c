/*
 * Drives one answer option of a question screen. It hides the option's parent when the option text
 * is empty, recolours the text, and shows right or wrong markers by setting their scale. When the
 * parent Image is clicked, it publishes a CheckRightEvent that carries the option letter and
 * index. InitializeViewModel has to run before any click, because that is where the parent Image
 * is looked up and the click handler is attached. ContentChanged hides both markers and restores
 * the normal colour. SetState shows the result, and Reset shows both markers.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UnityEngine.UI;
using TaldeTec;
using FensaBex.Common;

namespace TaldeTec
{
    public class AnswerView : AnswerViewBase
    {
        /// <summary>
        /// Element 0 is the marker shown for a right answer and element 1 the marker for a wrong
        /// one, so the array needs at least two entries.
        /// </summary>
        [SerializeField] private GameObject[] _stateGo;

        [SerializeField] private Color _normalColor;
        [SerializeField] private Color _answerColor;
        [SerializeField] private OptionType _optionType;
        [SerializeField] private int _optionIndex;

        /// <summary>
        /// Cast to int in Answer_Click to give OptionId, so A is 0, B is 1, C is 2 and D is 3.
        /// </summary>
        private enum OptionType
        {
            A, B, C, D
        }

        public Image OnClick
        {
            get;
            private set;
        }
        public int OptionIndex
        {
            get { return _optionIndex; }
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            // The parent object must carry an Image, because the next line reads its gameObject to
            // attach the click listener.
            OnClick = transform.parent.GetComponent<Image>();
            EventTriggerListener.Get(OnClick.gameObject).OnClick += Answer_Click;
        }

        public override void Bind()
        {
            base.Bind();
         
        }

        public override void ContentChanged(string arg1)
        {
            base.ContentChanged(arg1);
            _ContentInput.color = _normalColor;
            // A null or empty text gives a scale of 0 and collapses the whole option, so an unused
            // option disappears.
            transform.parent.localScale = (string.IsNullOrEmpty(arg1) ? 0 : 1) * Vector3.one;
            _stateGo[0].transform.localScale = Vector3.zero;
            _stateGo[1].transform.localScale = Vector3.zero;
        }

        public void SetState(int isRight)
        {
            // Expects 0 or 1. With 1, marker 0 gets scale 1 and marker 1 gets (1+1)%2 = 0. With 0,
            // marker 0 gets scale 0 and marker 1 gets 1.
            _stateGo[0].transform.localScale = isRight *Vector3.one;
            _ContentInput.color = _answerColor;
            _stateGo[1 ].transform.localScale = (isRight + 1) % 2 * Vector3.one;
        }

        public void Reset()
        {
            _stateGo[0].transform.localScale = Vector3.one;
            _stateGo[1].transform.localScale = Vector3.one;
            _ContentInput.color = _normalColor;
        }

        private void Answer_Click(GameObject obj)
        {
            Publish(new CheckRightEvent() { OptionId = (int)_optionType, OptionIndex = OptionIndex });
        }

   
    }
}
