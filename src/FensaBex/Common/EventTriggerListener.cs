/*
 * Adds click, press and drag handling to a UI element and forwards drags to an enclosing
 * ScrollRect, so an element inside a scroll list can both be clicked and scroll the list. Click
 * and press notifications are skipped while a drag is in progress. Get reuses or adds the
 * component and fills the ScrollRect once from the nearest parent, counting inactive ones.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using System.Linq;
using UnityEngine.UI;

namespace FensaBex.Common
{
    /// <summary>
    /// 事件监听封装（可通过事件拖动scroll）
    /// </summary>
    public class EventTriggerListener : EventTrigger
    {
        public Action<GameObject> OnClickCallback;
        public ScrollRect ScrollRect;
        /// <summary>
        /// Set on begin-drag and on each drag, and cleared on end-drag, whether or not a ScrollRect
        /// is set.
        /// </summary>
        public bool IsDragging{ get; private set; }
        
        public event Action<GameObject> OnClick;
        public event Action<GameObject> OnClickDown;

        /// <summary>
        /// 获取(添加)事件触发器
        /// </summary>
        public static EventTriggerListener Get(Transform transform)
        {


            var listener = transform.GetComponent<EventTriggerListener>();

            if (listener == null)
            {
                listener = transform.gameObject.AddComponent<EventTriggerListener>();
            }

            // An already assigned ScrollRect is kept; the parent search runs only when none is
            // set.
            if (listener.ScrollRect == null)
            {
                listener.ScrollRect = transform.gameObject.GetComponentsInParent<ScrollRect>(true).FirstOrDefault();
            }

            return listener;
        }

        /// <summary>
        /// 获取(添加)事件触发器
        /// </summary>
        public static EventTriggerListener Get(GameObject go)
        {
            return Get(go.transform);
        }

        private void Awake()
        {
            
        }
        public override void OnPointerClick(PointerEventData eventData)
        {
            base.OnPointerClick(eventData);
            if (IsDragging)
            {
                return;
            }
            // For each click not made during a drag, both the OnClick event and the
            // OnClickCallback field are raised, the event first.
            if (OnClick != null) OnClick(gameObject);
            OnClickCallback?.Invoke(gameObject);
        }

        public override void OnPointerDown(PointerEventData eventData)
        {
            base.OnPointerDown(eventData);
            if (IsDragging)
            {
                return;
            }
            if (OnClickDown != null) OnClickDown(gameObject);
        }

        public override void OnBeginDrag(PointerEventData eventData)
        {
            IsDragging = true;
            if (ScrollRect == null)
            {
                return;
            }

            ScrollRect.OnBeginDrag(eventData);
        }

        public override void OnDrag(PointerEventData eventData)
        {
            IsDragging = true;
            if (ScrollRect == null)
            {
                return;
            }

            ScrollRect.OnDrag(eventData);
        }

        public override void OnEndDrag(PointerEventData eventData)
        {
            IsDragging = false;
            if (ScrollRect == null)
            {
                return;
            }

            ScrollRect.OnEndDrag(eventData);
        }
    }
}
