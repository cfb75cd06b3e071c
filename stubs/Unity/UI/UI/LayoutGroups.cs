// Stand-in for UnityEngine.UI layout groups (Unity UI): LayoutGroup, HorizontalOrVerticalLayoutGroup, Horizontal/Vertical/GridLayoutGroup.
// Each frame (with the root canvases) a group places its active children in order from its padding, their own size (a
// grid: its cell size, which it gives them) and its spacing, aligned by childAlignment. Children keep their own size in a
// horizontal or vertical group: childControlWidth/Height and childForceExpandWidth/Height are kept but not applied.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Unlike Unity's LayoutGroup, which also implements ILayoutElement and ILayoutGroup and so
    /// reports min, preferred and flexible sizes to parents and to fitters such as
    /// ContentSizeFitter, this stub only places its children and reports no size of its own.
    /// </summary>
    [DisallowMultipleComponent]
    [RequireComponent(typeof(RectTransform))]
    public abstract class LayoutGroup : UIBehaviour
    {
        /// <summary>
        /// Every group ever constructed stays here until destroyed, and each active one is laid out
        /// on every pass, whereas Unity lays a group out only after it is marked dirty through
        /// LayoutRebuilder.
        /// </summary>
        static readonly List<LayoutGroup> s_Groups = new List<LayoutGroup>();

        [SerializeField] protected RectOffset m_Padding = new RectOffset();
        [SerializeField] protected TextAnchor m_ChildAlignment = TextAnchor.UpperLeft;

        protected LayoutGroup()
        {
            lock (s_Groups) s_Groups.Add(this);
        }

        public RectOffset padding { get { return m_Padding; } set { m_Padding = value; } }
        public TextAnchor childAlignment { get { return m_ChildAlignment; } set { m_ChildAlignment = value; } }

        /// <summary>Lays out every active group, parents before their children (called with the root canvases' update).</summary>
        internal static void LayOutAll()
        {
            LayoutGroup[] all;
            lock (s_Groups)
            {
                s_Groups.RemoveAll(g => g.m_Destroyed);
                all = s_Groups.ToArray();
            }
            var active = new List<KeyValuePair<int, LayoutGroup>>();
            foreach (var g in all)
                if (g.isActiveAndEnabled) active.Add(new KeyValuePair<int, LayoutGroup>(Depth(g.transform), g));
            active.Sort((a, b) => a.Key.CompareTo(b.Key));
            foreach (var g in active) g.Value.SetLayout();
        }

        static int Depth(Transform t)
        {
            int d = 0;
            for (; t.parent != null; t = t.parent) d++;
            return d;
        }

        protected RectTransform rectTransform { get { return (RectTransform)transform; } }

        /// <summary>The children that take part: active ones, without a LayoutElement that ignores layout.</summary>
        protected List<RectTransform> rectChildren
        {
            get
            {
                var list = new List<RectTransform>();
                for (int i = 0; i < transform.childCount; i++)
                {
                    var child = transform.GetChild(i) as RectTransform;
                    if (child == null || !child.gameObject.activeInHierarchy) continue;
                    var element = child.GetComponent<LayoutElement>();
                    if (element != null && element.enabled && element.ignoreLayout) continue;
                    list.Add(child);
                }
                return list;
            }
        }

        protected abstract void SetLayout();

        /// <summary>Where a block of requiredSpace starts on an axis, after the padding, as childAlignment places it.</summary>
        protected float GetStartOffset(int axis, float requiredSpace)
        {
            var r = rectTransform.rect;
            float available = (axis == 0 ? r.width - m_Padding.horizontal : r.height - m_Padding.vertical);
            int a = (int)m_ChildAlignment;
            float alignment = axis == 0 ? (a % 3) * 0.5f : (a / 3) * 0.5f;
            return (axis == 0 ? m_Padding.left : m_Padding.top) + (available - requiredSpace) * alignment;
        }

        /// <summary>Puts a child's top-left corner at pos (from the group's top-left corner, y downwards) with the size given.</summary>
        protected static void SetChild(RectTransform child, Vector2 pos, Vector2 size)
        {
            child.anchorMin = new Vector2(0f, 1f);
            child.anchorMax = new Vector2(0f, 1f);
            child.sizeDelta = size;
            child.anchoredPosition = new Vector2(pos.x + size.x * child.pivot.x, -pos.y - size.y * (1f - child.pivot.y));
        }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        [SerializeField] protected float m_Spacing;
        [SerializeField] protected bool m_ChildForceExpandWidth = true;
        [SerializeField] protected bool m_ChildForceExpandHeight = true;
        [SerializeField] protected bool m_ChildControlWidth = true;
        [SerializeField] protected bool m_ChildControlHeight = true;

        public float spacing { get { return m_Spacing; } set { m_Spacing = value; } }
        public bool childForceExpandWidth { get { return m_ChildForceExpandWidth; } set { m_ChildForceExpandWidth = value; } }
        public bool childForceExpandHeight { get { return m_ChildForceExpandHeight; } set { m_ChildForceExpandHeight = value; } }
        public bool childControlWidth { get { return m_ChildControlWidth; } set { m_ChildControlWidth = value; } }
        public bool childControlHeight { get { return m_ChildControlHeight; } set { m_ChildControlHeight = value; } }

        /// <summary>One after the other along the axis (0 horizontal, 1 vertical), spacing apart, aligned across it.</summary>
        protected void SetChildrenAlongAxis(int axis)
        {
            var children = rectChildren;
            float total = 0f;
            foreach (var c in children) total += c.rect.size[axis];
            if (children.Count > 1) total += m_Spacing * (children.Count - 1);
            float pos = GetStartOffset(axis, total);
            foreach (var c in children)
            {
                var size = c.rect.size;
                float across = GetStartOffset(1 - axis, size[1 - axis]);
                SetChild(c, axis == 0 ? new Vector2(pos, across) : new Vector2(across, pos), size);
                pos += size[axis] + m_Spacing;
            }
        }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        protected HorizontalLayoutGroup() { }

        protected override void SetLayout() { SetChildrenAlongAxis(0); }
    }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        protected VerticalLayoutGroup() { }

        protected override void SetLayout() { SetChildrenAlongAxis(1); }
    }

    public class GridLayoutGroup : LayoutGroup
    {
        public enum Corner { UpperLeft = 0, UpperRight = 1, LowerLeft = 2, LowerRight = 3 }
        public enum Axis { Horizontal = 0, Vertical = 1 }
        public enum Constraint { Flexible = 0, FixedColumnCount = 1, FixedRowCount = 2 }

        [SerializeField] protected Corner m_StartCorner = Corner.UpperLeft;
        [SerializeField] protected Axis m_StartAxis = Axis.Horizontal;
        [SerializeField] protected Vector2 m_CellSize = new Vector2(100f, 100f);
        [SerializeField] protected Vector2 m_Spacing = Vector2.zero;
        [SerializeField] protected Constraint m_Constraint = Constraint.Flexible;
        [SerializeField] protected int m_ConstraintCount = 2;

        protected GridLayoutGroup() { }

        public Corner startCorner { get { return m_StartCorner; } set { m_StartCorner = value; } }
        public Axis startAxis { get { return m_StartAxis; } set { m_StartAxis = value; } }
        public Vector2 cellSize { get { return m_CellSize; } set { m_CellSize = value; } }
        public Vector2 spacing { get { return m_Spacing; } set { m_Spacing = value; } }
        public Constraint constraint { get { return m_Constraint; } set { m_Constraint = value; } }
        public int constraintCount { get { return m_ConstraintCount; } set { m_ConstraintCount = Mathf.Max(1, value); } }

        /// <summary>Cells filled along the start axis from the start corner; as many columns (rows) as the constraint or
        /// the group's width (height) allows.</summary>
        protected override void SetLayout()
        {
            var children = rectChildren;
            int n = children.Count;
            if (n == 0) return;
            var r = rectTransform.rect;
            int columns, rows;
            if (m_Constraint == Constraint.FixedColumnCount)
            {
                columns = m_ConstraintCount;
                rows = Mathf.CeilToInt(n / (float)columns);
            }
            else if (m_Constraint == Constraint.FixedRowCount)
            {
                rows = m_ConstraintCount;
                columns = Mathf.CeilToInt(n / (float)rows);
            }
            else
            {
                columns = Mathf.Max(1, Mathf.FloorToInt((r.width - m_Padding.horizontal + m_Spacing.x + 0.001f) / (m_CellSize.x + m_Spacing.x)));
                rows = Mathf.Max(1, Mathf.FloorToInt((r.height - m_Padding.vertical + m_Spacing.y + 0.001f) / (m_CellSize.y + m_Spacing.y)));
            }

            int perLine, cellsX, cellsY;
            if (m_StartAxis == Axis.Horizontal)
            {
                perLine = columns;
                cellsX = Mathf.Clamp(columns, 1, n);
                cellsY = Mathf.Clamp(rows, 1, Mathf.CeilToInt(n / (float)perLine));
            }
            else
            {
                perLine = rows;
                cellsY = Mathf.Clamp(rows, 1, n);
                cellsX = Mathf.Clamp(columns, 1, Mathf.CeilToInt(n / (float)perLine));
            }
            float startX = GetStartOffset(0, cellsX * m_CellSize.x + (cellsX - 1) * m_Spacing.x);
            float startY = GetStartOffset(1, cellsY * m_CellSize.y + (cellsY - 1) * m_Spacing.y);
            for (int i = 0; i < n; i++)
            {
                int x = m_StartAxis == Axis.Horizontal ? i % perLine : i / perLine;
                int y = m_StartAxis == Axis.Horizontal ? i / perLine : i % perLine;
                if ((int)m_StartCorner % 2 == 1) x = cellsX - 1 - x;
                if ((int)m_StartCorner / 2 == 1) y = cellsY - 1 - y;
                SetChild(children[i], new Vector2(startX + (m_CellSize.x + m_Spacing.x) * x, startY + (m_CellSize.y + m_Spacing.y) * y), m_CellSize);
            }
        }
    }
}
