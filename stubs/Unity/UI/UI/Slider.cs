// Stand-in for UnityEngine.UI.Slider (Unity UI): a value between min and max, moved by drags; fill and handle anchors follow it.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Unlike Unity's Slider, a click on the track does not move the value and there is no move-key
    /// handling; only drags change it.
    /// </summary>
    public class Slider : Selectable, IDragHandler, IInitializePotentialDragHandler
    {
        public enum Direction
        {
            LeftToRight = 0,
            RightToLeft = 1,
            BottomToTop = 2,
            TopToBottom = 3
        }

        [Serializable]
        public class SliderEvent : UnityEvent<float> { }

        [SerializeField] RectTransform m_FillRect;
        [SerializeField] RectTransform m_HandleRect;
        [SerializeField] Direction m_Direction = Direction.LeftToRight;
        [SerializeField] float m_MinValue;
        [SerializeField] float m_MaxValue = 1f;
        [SerializeField] bool m_WholeNumbers;
        [SerializeField] protected float m_Value;
        [SerializeField] SliderEvent m_OnValueChanged = new SliderEvent();

        protected Slider() { }

        public RectTransform fillRect { get { return m_FillRect; } set { m_FillRect = value; UpdateVisuals(); } }
        public RectTransform handleRect { get { return m_HandleRect; } set { m_HandleRect = value; UpdateVisuals(); } }
        public Direction direction { get { return m_Direction; } set { m_Direction = value; UpdateVisuals(); } }
        public float minValue { get { return m_MinValue; } set { m_MinValue = value; Set(m_Value, true); } }
        public float maxValue { get { return m_MaxValue; } set { m_MaxValue = value; Set(m_Value, true); } }
        public bool wholeNumbers { get { return m_WholeNumbers; } set { m_WholeNumbers = value; Set(m_Value, true); } }
        public SliderEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        /// <summary>Clamped to [minValue, maxValue] (and rounded with wholeNumbers); a change fires onValueChanged.</summary>
        public virtual float value
        {
            get { return m_WholeNumbers ? Mathf.Round(m_Value) : m_Value; }
            set { Set(value, true); }
        }

        public virtual void SetValueWithoutNotify(float input) { Set(input, false); }

        public float normalizedValue
        {
            get
            {
                if (Mathf.Approximately(m_MinValue, m_MaxValue)) return 0f;
                return Mathf.InverseLerp(m_MinValue, m_MaxValue, value);
            }
            set { this.value = Mathf.Lerp(m_MinValue, m_MaxValue, value); }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            Set(m_Value, false);
            UpdateVisuals();
        }

        float Clamp(float input)
        {
            float v = Mathf.Clamp(input, Mathf.Min(m_MinValue, m_MaxValue), Mathf.Max(m_MinValue, m_MaxValue));
            return m_WholeNumbers ? Mathf.Round(v) : v;
        }

        protected virtual void Set(float input, bool sendCallback)
        {
            float v = Clamp(input);
            if (m_Value == v) return;
            m_Value = v;
            UpdateVisuals();
            if (sendCallback) m_OnValueChanged.Invoke(v);
        }

        int Axis { get { return m_Direction == Direction.LeftToRight || m_Direction == Direction.RightToLeft ? 0 : 1; } }
        bool Reversed { get { return m_Direction == Direction.RightToLeft || m_Direction == Direction.TopToBottom; } }

        // The fill spans from the start to the value, the handle sits at the value.
        void UpdateVisuals()
        {
            float n = normalizedValue;
            int axis = Axis;
            if (m_FillRect != null)
            {
                // Unity rebuilds these anchors from (0,0)-(1,1), so they span the whole track
                // across it, and it sets fillAmount on a Filled Image instead. This stub keeps the
                // cross-axis anchors as they were.
                var min = m_FillRect.anchorMin;
                var max = m_FillRect.anchorMax;
                if (Reversed) { min[axis] = 1f - n; max[axis] = 1f; }
                else { min[axis] = 0f; max[axis] = n; }
                m_FillRect.anchorMin = min;
                m_FillRect.anchorMax = max;
            }
            if (m_HandleRect != null)
            {
                var min = m_HandleRect.anchorMin;
                var max = m_HandleRect.anchorMax;
                min[axis] = max[axis] = Reversed ? 1f - n : n;
                m_HandleRect.anchorMin = min;
                m_HandleRect.anchorMax = max;
            }
        }

        /// <summary>The track the value moves along: the handle's parent area, else the fill's, else the slider itself.</summary>
        RectTransform Track()
        {
            if (m_HandleRect != null && m_HandleRect.parent is RectTransform h) return h;
            if (m_FillRect != null && m_FillRect.parent is RectTransform f) return f;
            return (RectTransform)transform;
        }

        bool MayDrag(PointerEventData eventData)
        {
            return IsActive() && IsInteractable() && eventData.button == PointerEventData.InputButton.Left;
        }

        /// <summary>Moves the value by the pointer's movement along the track, as a share of the track's on-screen length.</summary>
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!MayDrag(eventData)) return;
            var track = Track();
            int axis = Axis;
            var scale = track.lossyScale;
            float length = track.rect.size[axis] * (axis == 0 ? scale.x : scale.y);
            if (length <= 0f) return;
            // Unity sets the value from the pointer's place on the track, so the handle stays
            // under it. Here the frame's delta is added as a share of the scaled track: 20 pixels
            // on a 200-pixel track at scale 1 adds 0.1.
            float step = eventData.delta[axis] / length;
            normalizedValue = normalizedValue + (Reversed ? -step : step);
        }

        public virtual void OnInitializePotentialDrag(PointerEventData eventData) { }
    }
}
