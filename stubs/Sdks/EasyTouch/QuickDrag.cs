// Stand-in for HedgehogTeam.EasyTouch.QuickDrag (EasyTouch 5): makes its object follow a one-finger drag and raises onDragStart, onDrag and onDragEnd; the drags come from the host command `swipe PATH DX DY`.
using System;
using UnityEngine;
using UnityEngine.Events;

namespace HedgehogTeam.EasyTouch
{
    public class QuickDrag : MonoBehaviour
    {
        [Serializable] public class OnDragStart : UnityEvent<Gesture> { }
        [Serializable] public class OnDrag : UnityEvent<Gesture> { }
        [Serializable] public class OnDragEnd : UnityEvent<Gesture> { }

        public OnDragStart onDragStart = new OnDragStart();
        public OnDrag onDrag = new OnDrag();
        public OnDragEnd onDragEnd = new OnDragEnd();

        /// <summary>Whether a finger over UI may start the drag (this stand-in's drags always start on the object itself).</summary>
        public bool enablePickOverUI;
        public bool isStopOncollisionEnter;

        internal void BeginDrag(Gesture gesture)
        {
            onDragStart?.Invoke(gesture);
        }

        /// <summary>Moves the object by the finger's movement, then tells the listeners.</summary>
        internal void Drag(Gesture gesture)
        {
            var rect = transform as RectTransform;
            if (rect != null)
                rect.anchoredPosition += gesture.deltaPosition;
            else
                transform.position += new Vector3(gesture.deltaPosition.x, gesture.deltaPosition.y, 0f);
            onDrag?.Invoke(gesture);
        }

        internal void EndDrag(Gesture gesture)
        {
            onDragEnd?.Invoke(gesture);
        }
    }
}
