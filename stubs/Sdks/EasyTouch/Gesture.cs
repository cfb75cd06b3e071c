// Stand-in for HedgehogTeam.EasyTouch.BaseFinger, Finger and Gesture (EasyTouch 5): a finger's positions and the UI element under it; a gesture adds the pinch delta.
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public class BaseFinger
    {
        public int fingerIndex;
        public int touchCount;
        public Vector2 startPosition;
        public Vector2 position;
        public Vector2 deltaPosition;
        public GameObject pickedUIElement;
    }

    public class Finger : BaseFinger
    {
    }

    public class Gesture : BaseFinger
    {
        /// <summary>How much the distance between the two fingers grew this frame, in pixels (negative when they close).</summary>
        public float deltaPinch;
    }
}
