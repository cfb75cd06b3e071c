using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.Common
{
    /// <summary>
    /// Direction in which a TableView lays out its lines.
    /// </summary>
    public enum Arrangement
    {
        Horizontal,
        Vertical
    }

    /// <summary>
    /// A scrolling list (or grid of maxPerLine cells a line) over dataCount rows that makes only
    /// the cells the viewport can show, from the item template, and reuses them while scrolling:
    /// a cell that leaves the view is moved to an index coming into view and drawn again through
    /// SetItemCallBack(cell, index). A click on a cell calls SetOnClickBack(cell, index).
    /// Cells are placed from the top left of content: cellWidth/cellHeight plus the spaces between
    /// them, after StartWidthSpace/StartHeightSpace, shifted by offx/offy. When the viewport has no
    /// size yet, every row gets a cell.
    /// </summary>
    [DisallowMultipleComponent]
    public class TableView : MonoBehaviour
    {
        public GameObject item;
        public ScrollRect scrollRect;
        public RectTransform content;
        public Arrangement arrangement = Arrangement.Vertical;
        public int maxPerLine = 1;
        public float cellWidth = 100;
        public float cellHeight = 100;
        public float cellWidthSpace;
        public float cellHeightSpace;
        public float StartWidthSpace;
        public float StartHeightSpace;
        public float offx;
        public float offy;

        [System.NonSerialized] public Delegates.NotifierGoInt SetItemCallBack;
        [System.NonSerialized] public Delegates.NotifierGoInt SetItemSelectCallBack;
        [System.NonSerialized] public Delegates.NotifierGoInt SetOnClickBack;

        protected int dataCount;
        protected readonly List<TableViewItem> listItem = new List<TableViewItem>();

        private int _viewLines;
        private int _firstLine = -1;
        private bool _listening;

        /// <summary>
        /// Builds the cells for count rows and draws them, from the start of the list.
        /// </summary>
        public void InitList(int count)
        {
            Prepare();
            UpdateBeyondBoundaryValue();
            ReLoad(count, true, true);
        }

        /// <summary>
        /// Shows count rows. resetWrap scrolls back to the start (false keeps the place, e.g. after
        /// loading more); refreshAll draws every shown cell again, else only the cells whose row
        /// changed.
        /// </summary>
        public void ReLoad(int count, bool resetWrap = false, bool refreshAll = true)
        {
            Prepare();
            dataCount = Mathf.Max(0, count);
            SetUpdateContentSize(resetWrap);
            if (_viewLines == 0)
                UpdateBeyondBoundaryValue();
            Layout(refreshAll);
        }

        /// <summary>
        /// The cell showing that row, or null when the row has no cell (out of view).
        /// </summary>
        public GameObject GetItem(int index)
        {
            foreach (var cell in listItem)
            {
                if (cell.gameObject.activeSelf && cell.Index == index)
                    return cell.gameObject;
            }
            return null;
        }

        /// <summary>
        /// Works out how many lines the viewport shows (plus one that is half in view); 0 (no size
        /// known) means every line.
        /// </summary>
        public void UpdateBeyondBoundaryValue()
        {
            Prepare();
            float view = 0;
            if (scrollRect != null)
            {
                RectTransform viewport = scrollRect.viewport != null ? scrollRect.viewport : scrollRect.GetComponent<RectTransform>();
                if (viewport != null)
                    view = arrangement == Arrangement.Horizontal ? viewport.rect.width : viewport.rect.height;
            }
            float stride = arrangement == Arrangement.Horizontal ? cellWidth + cellWidthSpace : cellHeight + cellHeightSpace;
            _viewLines = view > 0 && stride > 0 ? Mathf.CeilToInt(view / stride) + 1 : 0;
        }

        protected void OnClickBack(GameObject cell, int index)
        {
            if (SetOnClickBack != null)
                SetOnClickBack(cell, index);
        }

        /// <summary>
        /// Puts a cell at the place of its row and draws it again.
        /// </summary>
        protected void RerflashItem(TableViewItem cell)
        {
            cell.transform.localPosition = GetLocalPositionByIndex(cell.Index);
            if (SetItemCallBack != null)
                SetItemCallBack(cell.gameObject, cell.Index);
        }

        protected virtual void SetUpdateContentSize(bool resetWrap)
        {
            int totalLine = Mathf.CeilToInt(dataCount / (float)maxPerLine);
            if (content == null)
                return;
            switch (arrangement)
            {
                case Arrangement.Horizontal:
                    content.sizeDelta = new Vector2(cellWidth * totalLine + cellWidthSpace * Mathf.Max(0, totalLine - 1) + StartWidthSpace, content.sizeDelta.y);
                    if (resetWrap)
                        content.anchoredPosition = new Vector2(0, content.anchoredPosition.y);
                    break;
                case Arrangement.Vertical:
                    content.sizeDelta = new Vector2(content.sizeDelta.x, cellHeight * totalLine + cellHeightSpace * Mathf.Max(0, totalLine - 1) + StartHeightSpace);
                    if (resetWrap)
                        content.anchoredPosition = new Vector2(content.anchoredPosition.x, 0);
                    break;
            }
        }

        /// <summary>
        /// The first line in view, from the scroll offset of content.
        /// </summary>
        protected virtual int GetCurScrollPerLineIndex()
        {
            if (content == null)
                return 0;
            switch (arrangement)
            {
                case Arrangement.Horizontal:
                    return Mathf.FloorToInt(Mathf.Max(0, -content.anchoredPosition.x) / (cellWidth + cellWidthSpace));
                default:
                    return Mathf.FloorToInt(Mathf.Max(0, content.anchoredPosition.y) / (cellHeight + cellHeightSpace));
            }
        }

        protected virtual void OnClickTableViewItem(GameObject cell)
        {
            var tableItem = cell.GetComponent<TableViewItem>();
            if (tableItem == null)
                return;
            if (SetItemSelectCallBack != null)
                SetItemSelectCallBack(cell, tableItem.Index);
            OnClickBack(cell, tableItem.Index);
        }

        /// <summary>
        /// Scrolls so that the row's line is at the start of the view, without a tween.
        /// </summary>
        public virtual void SetPostionByIndex(int index)
        {
            MoveContentByIndex(index, true, false);
        }

        /// <summary>
        /// Scrolls to the row's line; iselastic keeps the end of the content at the end of the view.
        /// </summary>
        public virtual void MoveContentByIndex(int index, bool iselastic = true, bool tween = true, float moveTime = 1)
        {
            if (content == null)
                return;
            float x = content.anchoredPosition.x, y = content.anchoredPosition.y;
            Vector2 view = scrollRect != null && scrollRect.viewport != null ? scrollRect.viewport.rect.size : Vector2.zero;
            switch (arrangement)
            {
                case Arrangement.Horizontal:
                    x = -(index / maxPerLine) * (cellWidth + cellWidthSpace);
                    if (iselastic)
                        x = Mathf.Max(x, Mathf.Min(0, view.x - content.sizeDelta.x));
                    break;
                case Arrangement.Vertical:
                    y = index / maxPerLine * (cellHeight + cellHeightSpace);
                    if (iselastic)
                        y = Mathf.Min(y, Mathf.Max(0, content.sizeDelta.y - view.y));
                    break;
            }
            if (tween)
            {
                // Like TableViewSection: the tween moves the scroll axis of the local position.
                if (arrangement == Arrangement.Horizontal)
                    content.DOLocalMoveX(x, moveTime).onComplete = OnScroll;
                else
                    content.DOLocalMoveY(y, moveTime).onComplete = OnScroll;
            }
            else
            {
                content.anchoredPosition = new Vector2(x, y);
                OnScroll();
            }
        }

        /// <summary>
        /// Local position in content of the cell of a row.
        /// </summary>
        public virtual Vector3 GetLocalPositionByIndex(int index)
        {
            float x = 0, y = 0;
            switch (arrangement)
            {
                case Arrangement.Horizontal:
                    x = index / maxPerLine * (cellWidth + cellWidthSpace) + StartWidthSpace + offx;
                    y = -(index % maxPerLine) * (cellHeight + cellHeightSpace) + offy - StartHeightSpace;
                    break;
                case Arrangement.Vertical:
                    x = index % maxPerLine * (cellWidth + cellWidthSpace) + offx + StartWidthSpace;
                    y = -(index / maxPerLine) * (cellHeight + cellHeightSpace) + offy - StartHeightSpace;
                    break;
            }
            return new Vector3(x, y, 0);
        }

        private void Prepare()
        {
            if (maxPerLine < 1)
                maxPerLine = 1;
            if (scrollRect == null)
                scrollRect = GetComponent<ScrollRect>();
            if (content == null && scrollRect != null)
                content = scrollRect.content;
            if (item == null && content != null && content.childCount > 0)
                item = content.GetChild(0).gameObject;
            if (item != null && item.activeSelf && listItem.Count == 0)
                item.SetActive(false);
            if (!_listening && scrollRect != null)
            {
                _listening = true;
                scrollRect.onValueChanged.AddListener(v => OnScroll());
            }
        }

        private void OnScroll()
        {
            if (_viewLines == 0)
                return;
            if (GetCurScrollPerLineIndex() != _firstLine)
                Layout(false);
        }

        /// <summary>
        /// Gives every row from the first line in view a cell, as many as there are cells, and
        /// hides the cells left over.
        /// </summary>
        private void Layout(bool refreshAll)
        {
            if (item == null || content == null)
                return;
            int first = _viewLines == 0 ? 0 : Mathf.Max(0, GetCurScrollPerLineIndex());
            int lastLine = Mathf.CeilToInt(dataCount / (float)maxPerLine);
            if (_viewLines != 0 && first + _viewLines > lastLine)
                first = Mathf.Max(0, lastLine - _viewLines);
            _firstLine = first;
            int start = first * maxPerLine;
            int wanted = _viewLines == 0 ? dataCount : Mathf.Min(dataCount - start, _viewLines * maxPerLine);
            wanted = Mathf.Max(0, wanted);

            while (listItem.Count < wanted)
                listItem.Add(CreateCell());

            // Cells already showing a wanted row keep it; the others take the rows left.
            var free = new List<TableViewItem>();
            var taken = new HashSet<int>();
            for (int i = 0; i < listItem.Count; i++)
            {
                var cell = listItem[i];
                bool keep = cell.gameObject.activeSelf && cell.Index >= start && cell.Index < start + wanted && !taken.Contains(cell.Index);
                if (keep)
                {
                    taken.Add(cell.Index);
                    if (refreshAll)
                        RerflashItem(cell);
                }
                else
                {
                    free.Add(cell);
                }
            }
            int next = start;
            foreach (var cell in free)
            {
                while (taken.Contains(next))
                    next++;
                if (next < start + wanted)
                {
                    taken.Add(next);
                    cell.Index = next;
                    cell.isOpen = false;
                    cell.gameObject.SetActive(true);
                    RerflashItem(cell);
                }
                else
                {
                    cell.gameObject.SetActive(false);
                }
            }
        }

        private TableViewItem CreateCell()
        {
            var go = Instantiate(item, content, false);
            go.name = item.name + listItem.Count;
            var cell = go.GetComponent<TableViewItem>();
            if (cell == null)
                cell = go.AddComponent<TableViewItem>();
            cell.Index = -1;
            go.SetActive(false);
            EventTriggerListener.Get(go).OnClick += OnClickTableViewItem;
            return cell;
        }
    }
}
