/*
 * Passes drag movement from a UI element to an enclosing Slider and raises drag, click and press
 * callbacks. The click and press callbacks are held back while a drag is in progress. The Slider
 * comes from Get, which takes the nearest parent counting inactive ones, or from a search on Start
 * and on later enables. Only OnDrag is forwarded to the Slider; begin and end only change the
 * dragging flag and raise their callbacks.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace FensaBex.Common
{
    public class DragSliderEventListener : EventTrigger
    {

        public Action<PointerEventData> OnDragCallback;
        public Action<PointerEventData> OnBeginDragCallback;
        public Action<PointerEventData> OnEndDragCallback;

        [HideInInspector]
        [SerializeField]
        private Slider slider;

        private Transform mTrans;
        private bool mAutoFind;
        private bool mStarted;
        public event Action<GameObject> OnClick;
        public event Action<GameObject> OnClickDown;


        /// <summary>
        /// Set by begin-drag and by every drag event, and cleared by end-drag; while it is set,
        /// OnClick and OnClickDown are not raised.
        /// </summary>
        private bool IsDragging;
        void OnEnable()
        {
            mTrans = transform;


            // The search on enable waits for Start; after that it runs when the last search found
            // nothing or no Slider is set.
            if (mStarted)
            {
                if (mAutoFind || slider == null)
                {
                    FindSliderView();
                }
            }
        }

        void Start()
        {
            mStarted = true;
            FindSliderView();
        }

        /// <summary>
        /// 获取(添加)事件触发器
        /// </summary>
        public static DragSliderEventListener Get(Transform transform)
        {
            var listener = transform.GetComponent<DragSliderEventListener>();
            if (listener == null)
            {
                listener = transform.gameObject.AddComponent<DragSliderEventListener>();
            }

            if (listener.slider == null)
            {
                listener.slider = transform.gameObject.GetComponentsInParent<Slider>(true).FirstOrDefault();
            }

            return listener;
        }

        /// <summary>
        /// 获取(添加)事件触发器
        /// </summary>
        public static DragSliderEventListener Get(GameObject go)
        {
            return Get(go.transform);
        }

        private void FindSliderView()
        {
            var sv = mTrans.GetComponentInParent<Slider>();
            // A failed search keeps any Slider already set and flags another search for the next
            // enable; a successful one replaces the current Slider.
            if (sv == null)
            {
                mAutoFind = true;
            }
            else
            {
                slider = sv;
                mAutoFind = false;
            }
        }


        public override void OnPointerClick(PointerEventData eventData)
        {
            // The base call runs the EventTrigger entries first, so those fire even during a drag.
            base.OnPointerClick(eventData);
            if (IsDragging)
            {
                return;
            }
            if (OnClick == null) return;

            OnClick(gameObject);
        }

        public override void OnPointerDown(PointerEventData eventData)
        {
            base.OnPointerDown(eventData);
            if (IsDragging)
            {
                return;
            }
            if (OnClickDown == null) return;

            OnClickDown(gameObject);
        }

        public override void OnDrag(PointerEventData eventData)
        {
            IsDragging = true;
            if (slider == null)
            {
                return;
            }

            slider.OnDrag(eventData);

            OnDragCallback?.Invoke(eventData);
        }

        public override void OnBeginDrag(PointerEventData eventData)
        {
            IsDragging = true;

            OnBeginDragCallback?.Invoke(eventData);
        }

        public override void OnEndDrag(PointerEventData eventData)
        {
            IsDragging = false;

            OnEndDragCallback?.Invoke(eventData);
        }
    }
}
