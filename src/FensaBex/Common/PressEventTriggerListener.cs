using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace FensaBex.Common
{
    /// <summary>
    /// Tells a short press from a long press on an object: OnPointPressCallback fires once while
    /// the pointer has been held down for LongPressSeconds, OnPressCallback on release when it was
    /// let go before that. Leaving the object cancels the press.
    /// </summary>
    public class PressEventTriggerListener : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
    {
        public float LongPressSeconds = 0.5f;

        [NonSerialized] public Action<GameObject> OnPressCallback;
        [NonSerialized] public Action<GameObject> OnPointPressCallback;

        private bool _down;
        private bool _longFired;
        private float _downTime;

        /// <summary>
        /// The listener of the object, added on first use.
        /// </summary>
        public static PressEventTriggerListener Get(GameObject go)
        {
            var listener = go.GetComponent<PressEventTriggerListener>();
            if (listener == null)
                listener = go.AddComponent<PressEventTriggerListener>();
            return listener;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            _down = true;
            _longFired = false;
            _downTime = Time.unscaledTime;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (_down && !_longFired && OnPressCallback != null)
                OnPressCallback(gameObject);
            _down = false;
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            _down = false;
        }

        private void Update()
        {
            if (_down && !_longFired && Time.unscaledTime - _downTime >= LongPressSeconds)
            {
                _longFired = true;
                if (OnPointPressCallback != null)
                    OnPointPressCallback(gameObject);
            }
        }
    }
}
