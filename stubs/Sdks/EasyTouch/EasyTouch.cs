// Stand-in for HedgehogTeam.EasyTouch.EasyTouch (EasyTouch 5): the touch manager with its static gesture events and finger lookups; the gestures come from the host commands pinch and swipe (EasyTouchHostCommands).
using System.Collections.Generic;
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public class EasyTouch : MonoBehaviour
    {
        public delegate void PinchHandler(Gesture gesture);
        public delegate void PinchEndHandler(Gesture gesture);
        public delegate void TwistEndHandler(Gesture gesture);

        public static event PinchHandler On_Pinch;
        public static event PinchEndHandler On_PinchEnd;
        public static event TwistEndHandler On_TwistEnd;

        private static EasyTouch s_Instance;

        /// <summary>The fingers on the screen now, by index.</summary>
        private readonly List<Finger> m_Fingers = new List<Finger>();

        /// <summary>Found in the scene, or made on an object "EasyTouch" kept across scenes.</summary>
        public static EasyTouch instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = FindObjectOfType<EasyTouch>();
                    if (s_Instance == null)
                    {
                        var go = new GameObject("EasyTouch");
                        s_Instance = go.AddComponent<EasyTouch>();
                        DontDestroyOnLoad(go);
                    }
                }
                return s_Instance;
            }
        }

        public static int GetTouchCount()
        {
            return s_Instance == null ? 0 : s_Instance.m_Fingers.Count;
        }

        /// <summary>The finger with that index, or null when it is not on the screen.</summary>
        public Finger GetFinger(int id)
        {
            foreach (var finger in m_Fingers)
                if (finger.fingerIndex == id)
                    return finger;
            return null;
        }

        /// <summary>The UI element under a finger at that screen position (null when no finger there is over UI).</summary>
        public GameObject GetFirstUIElement(Vector2 position)
        {
            foreach (var finger in m_Fingers)
                if (finger.position == position && finger.pickedUIElement != null)
                    return finger.pickedUIElement;
            return null;
        }

        internal void SetFingers(IEnumerable<Finger> fingers)
        {
            m_Fingers.Clear();
            m_Fingers.AddRange(fingers);
        }

        internal static void RaisePinch(Gesture gesture)
        {
            On_Pinch?.Invoke(gesture);
        }

        internal static void RaisePinchEnd(Gesture gesture)
        {
            On_PinchEnd?.Invoke(gesture);
        }

        internal static void RaiseTwistEnd(Gesture gesture)
        {
            On_TwistEnd?.Invoke(gesture);
        }
    }
}
