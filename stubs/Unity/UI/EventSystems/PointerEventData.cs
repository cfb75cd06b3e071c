// Stand-in for UnityEngine.EventSystems.PointerEventData (Unity UI): one pointer's press, position, delta and drag state.
namespace UnityEngine.EventSystems
{
    public class PointerEventData : BaseEventData
    {
        public enum InputButton
        {
            Left = 0,
            Right = 1,
            Middle = 2
        }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
            eligibleForClick = false;
            pointerId = -1;
            position = Vector2.zero;
            delta = Vector2.zero;
            pressPosition = Vector2.zero;
            clickTime = 0f;
            clickCount = 0;
            dragging = false;
            button = InputButton.Left;
        }

        public GameObject pointerEnter { get; set; }
        public GameObject rawPointerPress { get; set; }
        public GameObject pointerDrag { get; set; }
        public RaycastResult pointerCurrentRaycast { get; set; }
        public RaycastResult pointerPressRaycast { get; set; }

        public bool eligibleForClick { get; set; }
        public int pointerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
        public float clickTime { get; set; }
        public int clickCount { get; set; }
        public bool dragging { get; set; }
        public InputButton button { get; set; }

        /// <summary>
        /// Unlike Unity UI, where setting pointerPress also keeps the previous press object in
        /// lastPress, this stub stores only the new value and has no lastPress.
        /// </summary>
        public GameObject pointerPress { get; set; }

        public Camera enterEventCamera { get { return pointerCurrentRaycast.module == null ? null : pointerCurrentRaycast.module.eventCamera; } }
        public Camera pressEventCamera { get { return pointerPressRaycast.module == null ? null : pointerPressRaycast.module.eventCamera; } }

        public override string ToString()
        {
            return "Position: " + position + " delta: " + delta + " pointerEnter: " + (pointerEnter != null ? pointerEnter.name : "null")
                + " pointerPress: " + (pointerPress != null ? pointerPress.name : "null") + " dragging: " + dragging;
        }
    }
}
