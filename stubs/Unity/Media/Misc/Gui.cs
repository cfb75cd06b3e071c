// Stand-in for Unity's immediate-mode GUI (UnityEngine.Event, EventType, GUIStyle, GUIStyleState): each frame the pointer's press, drag and release become OnGUI mouse events, as Unity derives them from input.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public enum EventType
    {
        MouseDown = 0,
        MouseUp = 1,
        MouseMove = 2,
        MouseDrag = 3,
        KeyDown = 4,
        KeyUp = 5,
        ScrollWheel = 6,
        Repaint = 7,
        Layout = 8,
        DragUpdated = 9,
        DragPerform = 10,
        DragExited = 15,
        Ignore = 11,
        Used = 12,
        ValidateCommand = 13,
        ExecuteCommand = 14,
        ContextClick = 16,
        MouseEnterWindow = 20,
        MouseLeaveWindow = 21
    }

    public sealed class Event
    {
        public Event() { }

        /// <summary>The event OnGUI is handling (set only while OnGUI runs).</summary>
        public static Event current { get; internal set; }

        public EventType type { get; set; }

        /// <summary>GUI coordinates: origin top-left, y down.</summary>
        public Vector2 mousePosition { get; set; }

        public Vector2 delta { get; set; }

        public int button { get; set; }

        public int clickCount { get; set; }

        public bool isMouse { get { return type == EventType.MouseDown || type == EventType.MouseUp || type == EventType.MouseDrag || type == EventType.MouseMove; } }

        public void Use()
        {
            type = EventType.Used;
        }
    }

    public class GUIStyleState
    {
        public Color textColor { get; set; } = new Color(0f, 0f, 0f, 1f);

        public Texture2D background { get; set; }
    }

    public class GUIStyle
    {
        public GUIStyle() { }

        public GUIStyle(GUIStyle other)
        {
            fontSize = other.fontSize;
            normal = new GUIStyleState { textColor = other.normal.textColor, background = other.normal.background };
        }

        public int fontSize { get; set; }

        public GUIStyleState normal { get; set; } = new GUIStyleState();
    }

    /// <summary>Turns the frame's pointer state into OnGUI events on the active behaviours that have OnGUI.</summary>
    internal static class GuiEvents
    {
        static Vector2 s_LastPosition;
        static readonly Dictionary<System.Type, System.Reflection.MethodInfo> s_OnGui = new Dictionary<System.Type, System.Reflection.MethodInfo>();

#pragma warning disable CA2255 // the engine's own start-up: hook the GUI event pass into the frame loop when UnityEngine loads
        [ModuleInitializer]
        internal static void Install()
        {
            StandIn.Player.FrameUpdate += Dispatch;
        }
#pragma warning restore CA2255

        /// <summary>
        /// Unity calls OnGUI several times a frame, including Layout and Repaint passes, but this
        /// calls each OnGUI at most once a frame and only for a left-button press, release or drag.
        /// Keys, scrolls, plain moves and other buttons never arrive.
        /// </summary>
        static void Dispatch()
        {
            EventType type;
            Vector2 screen = Input.mousePosition;
            if (Input.GetMouseButtonDown(0)) type = EventType.MouseDown;
            else if (Input.GetMouseButtonUp(0)) type = EventType.MouseUp;
            else if (Input.GetMouseButton(0) && screen != s_LastPosition) type = EventType.MouseDrag;
            else return;
            var gui = new Vector2(screen.x, Screen.height - screen.y);
            // clickCount is 1 on every press, so a double click never reports 2 as it does in
            // Unity.
            var e = new Event
            {
                type = type,
                mousePosition = gui,
                delta = type == EventType.MouseDrag ? new Vector2(screen.x - s_LastPosition.x, s_LastPosition.y - screen.y) : Vector2.zero,
                button = 0,
                clickCount = type == EventType.MouseDown ? 1 : 0
            };
            s_LastPosition = screen;
            foreach (var mb in new List<MonoBehaviour>(World.s_Behaviours))
            {
                if (mb == null || !mb.isActiveAndEnabled) continue;
                System.Reflection.MethodInfo method;
                if (!s_OnGui.TryGetValue(mb.GetType(), out method))
                    s_OnGui[mb.GetType()] = method = Messages.Find(mb.GetType(), "OnGUI", 0);
                if (method == null) continue;
                Event.current = e;
                try { method.Invoke(mb, null); }
                catch (System.Reflection.TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); }
                finally { Event.current = null; }
            }
        }
    }
}
