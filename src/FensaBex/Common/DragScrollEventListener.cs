/*
 * Forwards begin, drag and end-drag events from a child UI element to an enclosing ScrollRect, so
 * dragging the child scrolls the list, and then raises optional callbacks. The target is the
 * inherited ScrollRect field. It is filled by Get, by a serialized value moved in on enable, or by
 * a parent search on Start. Each handler does nothing, callbacks included, while no ScrollRect is
 * set.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace FensaBex.Common
{
    public class DragScrollEventListener : EventTriggerListener
    {

        public Action<PointerEventData> OnDragCallback;
        public Action<PointerEventData> OnBeginDragCallback;
        public Action<PointerEventData> OnEndDragCallback;

        [SerializeField]
        [HideInInspector]
        private ScrollRect draggablePanel;

        private Transform mTrans;
        private ScrollRect mScroll;
        private bool mAutoFind;
        private bool mStarted;

        private void OnEnable()
        {
            mTrans = transform;
            // A serialized draggablePanel is moved into ScrollRect only when ScrollRect is still
            // empty, and is then cleared.
            if (this.ScrollRect == null && this.draggablePanel != null)
            {
                this.ScrollRect = this.draggablePanel;
                this.draggablePanel = null;
            }

            // Searching again waits until Start has run once; after that it happens on enable when
            // the target was auto-found or never set.
            if (mStarted)
            {
                if (mAutoFind || mScroll == null)
                {
                    FindScrollView();
                }
            }
        }

        private void Start()
        {
            mStarted = true;
            FindScrollView();
        }


        /// <summary>
        /// 获取(添加)事件触发器
        /// </summary>
        public static new DragScrollEventListener Get(Transform transform)
        {
            var listener = transform.GetComponent<DragScrollEventListener>();
            if (listener == null)
            {
                listener = transform.gameObject.AddComponent<DragScrollEventListener>();
            }

            if (listener.ScrollRect == null)
            {
                // Passing true also counts inactive objects, and the first result is the one
                // nearest this object.
                listener.ScrollRect = transform.gameObject.GetComponentsInParent<ScrollRect>(true).FirstOrDefault();
            }

            return listener;
        }

        /// <summary>
        /// 获取(添加)事件触发器
        /// </summary>
        public static new DragScrollEventListener Get(GameObject go)
        {
            return Get(go.transform);
        }

        private void FindScrollView()
        {
            // An existing ScrollRect is never replaced here; the nearest parent one is taken only
            // when none is set, and auto-find is marked when the set one is that same parent.
            var sv = mTrans.GetComponentInParent<ScrollRect>();
            if (ScrollRect == null)
            {
                ScrollRect = sv;
                mAutoFind = true;
            }
            else if (ScrollRect == sv)
            {
                mAutoFind = true;
            }

            mScroll = ScrollRect;
        }

        /// <summary>
        /// These overrides do not call the base handlers, so drags here leave the inherited
        /// IsDragging flag unchanged.
        /// </summary>
        public override void OnDrag(PointerEventData eventData)
        {
            if (ScrollRect == null)
            {
                return;
            }

            ScrollRect.OnDrag(eventData);

            OnDragCallback?.Invoke(eventData);
        }

        public override void OnBeginDrag(PointerEventData eventData)
        {
            if (ScrollRect == null)
            {
                return;
            }

            ScrollRect.OnBeginDrag(eventData);
            OnBeginDragCallback?.Invoke(eventData);
        }

        public override void OnEndDrag(PointerEventData eventData)
        {
            if (ScrollRect == null)
            {
                return;
            }

            ScrollRect.OnEndDrag(eventData);
            OnEndDragCallback?.Invoke(eventData);
        }
    }
}
