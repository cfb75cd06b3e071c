using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace FensaBex.Common
{
    /// <summary>
    /// A ScrollRect that tells when the user lets go (stopDrag) and when the list has come to rest
    /// after that (OnStopScrollCallback, with this object), e.g. to load more near the end.
    /// </summary>
    public class ScrollRectMe : ScrollRect
    {
        /// <summary>
        /// Speed below which the list counts as standing still.
        /// </summary>
        public float StopSpeed = 1f;

        public event Action stopDrag;
        [NonSerialized] public Action<GameObject> OnStopScrollCallback;

        private bool _waitStop;

        public override void OnEndDrag(PointerEventData eventData)
        {
            base.OnEndDrag(eventData);
            if (stopDrag != null)
                stopDrag();
            _waitStop = true;
        }

        protected override void LateUpdate()
        {
            base.LateUpdate();
            if (_waitStop && velocity.magnitude < StopSpeed)
            {
                _waitStop = false;
                if (OnStopScrollCallback != null)
                    OnStopScrollCallback(gameObject);
            }
        }
    }
}
