/*
 * Polls the first mouse button each frame and turns a press, hold and release into drag start,
 * drag and drag end callbacks. The callbacks fire only when the object the EventSystem has
 * selected at press time is _parent. That object is captured once at press, so later selection
 * changes do not affect the gesture, and it is cleared on release only when it matched.
 */
using System;
using UnityEngine;

namespace FensaBex.Common
{
    public class QtVideoPlayerSilderItem : MonoBehaviour
    {
        public Action OnDragStartHandle;
        public Action OnDragHandle;
        public Action OnDragEndHandle;
        private GameObject _touchGo;
        [SerializeField]
        private GameObject _parent;

        private void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                _touchGo = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;

                if (_touchGo != null && _touchGo.Equals(_parent))
                {
                    if (OnDragStartHandle != null)
                        OnDragStartHandle();
                }
            }
            if (Input.GetMouseButton(0))
            {
                if (_touchGo != null && _touchGo.Equals(_parent))
                {
                    if (OnDragHandle != null)
                        OnDragHandle();
                }
            }
            if (Input.GetMouseButtonUp(0))
            {
                if (_touchGo != null && _touchGo.Equals(_parent))
                {
                    if (OnDragEndHandle != null)
                        OnDragEndHandle();
                    _touchGo = null;
                }


            }
        }
    }
}
