// Stand-in for UnityEngine.UI.ScrollRect (Unity UI): moves its content under a viewport by drags, with clamping, elastic return and inertia.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Unlike Unity's ScrollRect, this stub has no IScrollHandler, so mouse-wheel input moves
    /// nothing and scrollSensitivity has no effect. It also has no scrollbar properties and no
    /// ILayoutElement or ILayoutGroup.
    /// </summary>
    public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public enum MovementType
        {
            Unrestricted = 0,
            Elastic = 1,
            Clamped = 2
        }

        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        [SerializeField] RectTransform m_Content;
        [SerializeField] bool m_Horizontal = true;
        [SerializeField] bool m_Vertical = true;
        [SerializeField] MovementType m_MovementType = MovementType.Elastic;
        [SerializeField] float m_Elasticity = 0.1f;
        [SerializeField] bool m_Inertia = true;
        [SerializeField] float m_DecelerationRate = 0.135f;
        [SerializeField] float m_ScrollSensitivity = 1f;
        [SerializeField] RectTransform m_Viewport;
        [SerializeField] ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

        Vector2 m_Velocity;
        bool m_Dragging;
        Vector2 m_PointerStart;
        Vector2 m_ContentStart;
        bool m_HasPrev;
        Vector2 m_PrevPosition;
        Vector2 m_PrevNormalized;

        protected ScrollRect() { }

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }
        public RectTransform viewport { get { return m_Viewport; } set { m_Viewport = value; } }
        public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
        public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }
        public MovementType movementType { get { return m_MovementType; } set { m_MovementType = value; } }
        public float elasticity { get { return m_Elasticity; } set { m_Elasticity = value; } }
        public bool inertia { get { return m_Inertia; } set { m_Inertia = value; } }
        public float decelerationRate { get { return m_DecelerationRate; } set { m_DecelerationRate = value; } }
        public float scrollSensitivity { get { return m_ScrollSensitivity; } set { m_ScrollSensitivity = value; } }
        public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        public Vector2 velocity { get { return m_Velocity; } set { m_Velocity = value; } }

        protected RectTransform viewRect
        {
            get { return m_Viewport != null ? m_Viewport : (RectTransform)transform; }
        }

        // ---- geometry: the content's bounds in the view's local space ----

        void ContentBounds(out Vector2 min, out Vector2 max)
        {
            var corners = new Vector3[4];
            m_Content.GetWorldCorners(corners);
            var view = viewRect;
            min = new Vector2(float.MaxValue, float.MaxValue);
            max = new Vector2(float.MinValue, float.MinValue);
            foreach (var c in corners)
            {
                var p = view.InverseTransformPoint(c);
                min = Vector2.Min(min, new Vector2(p.x, p.y));
                max = Vector2.Max(max, new Vector2(p.x, p.y));
            }
        }

        /// <summary>0 when the content's left/bottom edge is at the view's, 1 at its right/top edge; outside [0,1] when pulled past.</summary>
        float GetNormalized(int axis)
        {
            if (m_Content == null) return 0f;
            ContentBounds(out var cmin, out var cmax);
            var view = viewRect.rect;
            float viewMin = axis == 0 ? view.xMin : view.yMin;
            float viewSize = axis == 0 ? view.width : view.height;
            float contentSize = cmax[axis] - cmin[axis];
            if (contentSize <= viewSize) return viewMin > cmin[axis] ? 1f : 0f;
            return (viewMin - cmin[axis]) / (contentSize - viewSize);
        }

        void SetNormalized(float value, int axis)
        {
            if (m_Content == null) return;
            ContentBounds(out var cmin, out var cmax);
            var view = viewRect.rect;
            float viewMin = axis == 0 ? view.xMin : view.yMin;
            float viewSize = axis == 0 ? view.width : view.height;
            float contentSize = cmax[axis] - cmin[axis];
            float wantedMin = viewMin - value * (contentSize - viewSize);
            float offset = wantedMin - cmin[axis];
            if (Mathf.Abs(offset) < 0.0001f) return;
            var pos = m_Content.anchoredPosition;
            pos[axis] += offset;
            m_Content.anchoredPosition = pos;
            m_Velocity[axis] = 0f;
        }

        public Vector2 normalizedPosition
        {
            get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
            set
            {
                SetNormalized(value.x, 0);
                SetNormalized(value.y, 1);
            }
        }

        public float horizontalNormalizedPosition
        {
            get { return GetNormalized(0); }
            set { SetNormalized(value, 0); }
        }

        public float verticalNormalizedPosition
        {
            get { return GetNormalized(1); }
            set { SetNormalized(value, 1); }
        }

        /// <summary>How far the content must move (in view space) to sit inside the view, with delta added to its position.
        /// A content smaller than the view counts as view-sized around its pivot.</summary>
        Vector2 CalculateOffset(Vector2 delta)
        {
            var offset = Vector2.zero;
            if (m_MovementType == MovementType.Unrestricted || m_Content == null) return offset;
            ContentBounds(out var cmin, out var cmax);
            var view = viewRect.rect;
            var vmin = new Vector2(view.xMin, view.yMin);
            var vmax = new Vector2(view.xMax, view.yMax);
            for (int axis = 0; axis < 2; axis++)
            {
                if (axis == 0 ? !m_Horizontal : !m_Vertical) continue;
                float min = cmin[axis] + delta[axis], max = cmax[axis] + delta[axis];
                float excess = (vmax[axis] - vmin[axis]) - (max - min);
                if (excess > 0f)
                {
                    float pivot = m_Content.pivot[axis];
                    min -= excess * pivot;
                    max += excess * (1f - pivot);
                }
                if (min > vmin[axis]) offset[axis] = vmin[axis] - min;
                else if (max < vmax[axis]) offset[axis] = vmax[axis] - max;
            }
            return offset;
        }

        protected virtual void SetContentAnchoredPosition(Vector2 position)
        {
            if (!m_Horizontal) position.x = m_Content.anchoredPosition.x;
            if (!m_Vertical) position.y = m_Content.anchoredPosition.y;
            if (position != m_Content.anchoredPosition) m_Content.anchoredPosition = position;
        }

        public virtual void StopMovement()
        {
            m_Velocity = Vector2.zero;
        }

        // ---- dragging ----

        bool MayDrag(PointerEventData eventData)
        {
            return eventData.button == PointerEventData.InputButton.Left && IsActive() && m_Content != null;
        }

        public virtual void OnInitializePotentialDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            m_Velocity = Vector2.zero;
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (!MayDrag(eventData)) return;
            // the content sticks to the finger from where it pressed
            m_PointerStart = eventData.pressPosition;
            m_ContentStart = m_Content.anchoredPosition;
            m_Dragging = true;
        }

        /// <summary>The content follows the pointer (screen movement turned into view units); past the edges an Elastic
        /// content moves less and less, a Clamped one not at all.</summary>
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging || !MayDrag(eventData)) return;
            var scale = viewRect.lossyScale;
            var moved = eventData.position - m_PointerStart;
            // Unity turns the pointer into view-local units with
            // RectTransformUtility.ScreenPointToLocalPointInRectangle and the press camera. This
            // stub only divides the screen movement by the view's lossyScale, ignoring rotation
            // and the camera.
            moved = new Vector2(scale.x != 0f ? moved.x / scale.x : moved.x, scale.y != 0f ? moved.y / scale.y : moved.y);
            var position = m_ContentStart + moved;
            var offset = CalculateOffset(position - m_Content.anchoredPosition);
            position += offset;
            if (m_MovementType == MovementType.Elastic)
            {
                var size = viewRect.rect.size;
                for (int axis = 0; axis < 2; axis++)
                {
                    if (offset[axis] == 0f) continue;
                    // the part pulled past the edge: the more it is, the less it follows
                    float over = -offset[axis];
                    float view = Mathf.Max(size[axis], 1f);
                    // Unity's rubber-band curve scales the overshoot by 0.55 before the same kind
                    // of falloff; this stub has no such factor. With a view of 100 and 50 pulled
                    // past, the content keeps 50·100/150 ≈ 33 here, against about 22 in Unity.
                    position[axis] += over * view / (view + Mathf.Abs(over)) ;
                }
            }
            SetContentAnchoredPosition(position);
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            m_Dragging = false;
        }

        // ---- each frame: elastic return, inertia, velocity while dragging, onValueChanged ----

        protected virtual void LateUpdate()
        {
            if (m_Content == null) return;
            float dt = Time.unscaledDeltaTime;
            var offset = CalculateOffset(Vector2.zero);
            if (!m_Dragging && (offset != Vector2.zero || m_Velocity != Vector2.zero) && dt > 0f)
            {
                var position = m_Content.anchoredPosition;
                for (int axis = 0; axis < 2; axis++)
                {
                    if (m_MovementType == MovementType.Elastic && offset[axis] != 0f)
                    {
                        // spring back: close the gap by a share that grows with the time step
                        float k = Mathf.Clamp01(dt / Mathf.Max(m_Elasticity, 0.0001f));
                        float step = Mathf.Abs(offset[axis]) < 0.5f ? offset[axis] : offset[axis] * k;
                        position[axis] += step;
                        m_Velocity[axis] = step / dt;
                        if (step == offset[axis]) m_Velocity[axis] = 0f;
                    }
                    else if (m_Inertia)
                    {
                        m_Velocity[axis] *= Mathf.Pow(m_DecelerationRate, dt);
                        if (Mathf.Abs(m_Velocity[axis]) < 1f) m_Velocity[axis] = 0f;
                        position[axis] += m_Velocity[axis] * dt;
                    }
                    else
                    {
                        m_Velocity[axis] = 0f;
                    }
                }
                if (m_MovementType == MovementType.Clamped)
                    position += CalculateOffset(position - m_Content.anchoredPosition);
                SetContentAnchoredPosition(position);
            }

            if (m_Dragging && m_Inertia && m_HasPrev && dt > 0f)
            {
                var now = (m_Content.anchoredPosition - m_PrevPosition) / dt;
                m_Velocity = Vector2.Lerp(m_Velocity, now, Mathf.Clamp01(dt * 10f));
            }

            var normalized = normalizedPosition;
            if (!m_HasPrev || m_Content.anchoredPosition != m_PrevPosition || normalized != m_PrevNormalized)
            {
                if (m_HasPrev) m_OnValueChanged.Invoke(normalized);
                m_PrevPosition = m_Content.anchoredPosition;
                m_PrevNormalized = normalized;
                m_HasPrev = true;
            }
        }

        protected override void OnDisable()
        {
            m_Dragging = false;
            m_Velocity = Vector2.zero;
            base.OnDisable();
        }
    }
}
