// Stand-in for UnityEngine.Input (Unity engine): mouse/touch and keys fed frame by frame from StandIn.Pointer/StandIn.Keys; location, compass, gyro.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static Vector2[] s_Fingers = new Vector2[0];     // fingers down this frame
        static Vector2[] s_PrevFingers = new Vector2[0]; // fingers down last frame
        static Touch[] s_Touches = new Touch[0];
        static Vector3 s_MousePosition;
        static Vector3 s_PrevMousePosition;
        static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_PrevKeys = new HashSet<KeyCode>();

        public static readonly LocationService location = new LocationService();
        public static readonly Compass compass = new Compass();
        public static readonly Gyroscope gyro = new Gyroscope();

        public static Vector3 mousePosition { get { return s_MousePosition; } }

        public static bool GetMouseButton(int button) { return button == 0 && s_Fingers.Length > 0; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && s_Fingers.Length > 0 && s_PrevFingers.Length == 0; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && s_Fingers.Length == 0 && s_PrevFingers.Length > 0; }

        public static int touchCount { get { return s_Touches.Length; } }
        public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }

        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= s_Touches.Length) throw new ArgumentException("Index out of bounds.");
            return s_Touches[index];
        }

        public static bool GetKeyDown(KeyCode key) { return IsDown(key, true) && !IsDown(key, false); }
        public static bool GetKeyUp(KeyCode key) { return !IsDown(key, true) && IsDown(key, false); }

        static bool IsDown(KeyCode key, bool now)
        {
            if (key == KeyCode.Mouse0) return (now ? s_Fingers : s_PrevFingers).Length > 0;
            return (now ? s_Keys : s_PrevKeys).Contains(key);
        }

        // "Horizontal"/"Vertical" from the arrow keys, "Mouse X"/"Mouse Y" from the pointer's movement.
        public static float GetAxis(string axisName)
        {
            switch (axisName)
            {
                case "Horizontal": return (IsDown(KeyCode.RightArrow, true) ? 1f : 0f) - (IsDown(KeyCode.LeftArrow, true) ? 1f : 0f);
                case "Vertical": return (IsDown(KeyCode.UpArrow, true) ? 1f : 0f) - (IsDown(KeyCode.DownArrow, true) ? 1f : 0f);
                case "Mouse X": return (s_MousePosition.x - s_PrevMousePosition.x) * 0.1f;
                case "Mouse Y": return (s_MousePosition.y - s_PrevMousePosition.y) * 0.1f;
                default: throw new ArgumentException("Input Axis " + axisName + " is not setup.");
            }
        }

        // Start of a frame: take the next queued pointer and key states.
        internal static void BeginFrame()
        {
            s_PrevFingers = s_Fingers;
            s_PrevMousePosition = s_MousePosition;
            if (StandIn.Pointer.TryDequeue(out var fingers, out var lift))
            {
                s_Fingers = fingers;
                if (lift.HasValue) s_MousePosition = new Vector3(lift.Value.x, lift.Value.y, 0f);
            }
            s_PrevKeys.Clear();
            s_PrevKeys.UnionWith(s_Keys);
            if (StandIn.Keys.TryDequeue(out var keys))
            {
                s_Keys.Clear();
                s_Keys.UnionWith(keys);
            }
            if (s_Fingers.Length > 0) s_MousePosition = new Vector3(s_Fingers[0].x, s_Fingers[0].y, 0f);

            var list = new List<Touch>();
            for (int i = 0; i < Math.Max(s_Fingers.Length, s_PrevFingers.Length); i++)
            {
                var t = new Touch();
                if (i < s_Fingers.Length)
                {
                    t.position = s_Fingers[i];
                    if (i >= s_PrevFingers.Length) t.phase = TouchPhase.Began;
                    else
                    {
                        t.deltaPosition = s_Fingers[i] - s_PrevFingers[i];
                        t.phase = t.deltaPosition == Vector2.zero ? TouchPhase.Stationary : TouchPhase.Moved;
                    }
                }
                else
                {
                    t.position = s_PrevFingers[i];
                    t.phase = TouchPhase.Ended;
                }
                t.deltaTime = Time.deltaTime;
                list.Add(t);
            }
            s_Touches = list.ToArray();
        }

        internal static void Reset()
        {
            s_Fingers = new Vector2[0];
            s_PrevFingers = new Vector2[0];
            s_Touches = new Touch[0];
            s_MousePosition = s_PrevMousePosition = Vector3.zero;
            s_Keys.Clear();
            s_PrevKeys.Clear();
            StandIn.Pointer.Clear();
            StandIn.Keys.Clear();
        }
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        KeypadEnter = 271,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Menu = 319,
        Mouse0 = 323,
        Mouse1 = 324,
        Mouse2 = 325
    }
}
