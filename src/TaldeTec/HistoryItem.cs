/*
 * Represents one search-history tag. Clicks on its own object go to the OnClick delegate set by
 * its owner, and ResetSize fits the background and parent rects to the text.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using UniRx;

namespace TaldeTec
{
    public class HistoryItem : uFrameComponent
    {
        public RectTransform RectTransform;
        [SerializeField] private RectTransform _parentRect;
        public Text Content;
        [SerializeField] private RectTransform _bgRectTransform;
        private const float WidthDelta = 80f;
        public System.Action OnClick;
        
        public Vector2 Size { get { return _bgRectTransform.sizeDelta; } }

        private void Awake()
        {
            RectTransform = GetComponent<RectTransform>();
            EventTriggerListener.Get(gameObject).OnClick += o =>
            {
                OnClick?.Invoke();
            };
        }

        public void ResetSize()
        {
            float width = Content.preferredWidth;
            
            Vector2 size = _bgRectTransform.sizeDelta;
            // The width is the text's preferred width plus a fixed 80 (text 120 wide gives 200).
            // The height keeps the background's current value, and the parent rect is given the
            // same size.
            size.x = WidthDelta + width;
            _bgRectTransform.sizeDelta = size;
            _parentRect.sizeDelta = size;
        }
    }
}
