/*
 * Extends TableView so each item can open a child section, the child named like sectionItem, which
 * adds length along the scroll axis. Each item's isOpen flag is the shared state. A click toggles
 * it, shows or hides the child, may close the others, refreshes items from the clicked index on,
 * and then recomputes the content size. Content size, scroll index and item positions all add
 * section lengths derived from those flags.
 */
using UnityEngine;
using UnityEngine.UI;
using FensaBex.Common;
using DG.Tweening;
using System;

/// <summary>
/// 可拓展列表
/// </summary>
namespace FensaBex.Common
{
    [DisallowMultipleComponent]
    public class TableViewSection :TableView
    {
        public GameObject sectionItem;
        public int sectionItemLength = 20;
        public float sItemInteralLength;
        public bool SectionItemMuti = true;//是否多个子项同时展开
        public Delegates.NotifierGoIntBool SetSItemOnClickBack;//设置子项的点击事件
        /// <summary>
        /// Counts the items whose section is open; GetSItemLength turns this count into the extra
        /// content length.
        /// </summary>
        private int GetSItemCount()
        {
            int count = 0;
            foreach(var item in listItem)
            {
                if (item.isOpen)
                    count++;
            }
            return count;
        }

        /// <summary>
        /// 获取可扩展子栏长度
        /// </summary>
        /// <returns></returns>
        private float GetSItemLength()
        {
            int count = GetSItemCount();
            // Open sections get one gap between and around them: with sectionItemLength 20,
            // sItemInteralLength 5 and 3 open, the result is 20*3 + 4*5 = 80; with none open it is
            // 0.
            if (count>0)
                return sectionItemLength * count + (count + 1) * sItemInteralLength;
            return 0;
        }
        /// <summary>
        /// 获取某个下标之前的子项的长度总和
        /// </summary>
        /// <returns></returns>
        private float GetSItemLengthByIndex(int index)
        {
            float length = 0;
            // Each open section before the index adds its length plus a gap on both sides, so with
            // 20 and 5 an item after two open ones shifts by 60. Positions in listItem, not item
            // Index values, are compared against index.
            float eachsLength = sItemInteralLength * 2 + sectionItemLength;
            for (int i = 0; i < listItem.Count; i++)
            {
                if (i < index)
                {
                    length += listItem[i].isOpen ? eachsLength : 0;
                }
            }
            return  length;

        }

        protected override void SetUpdateContentSize(bool resetWrap)
        {
            // Lines are rounded up, so 10 items at 3 per line give 4 lines; the size then becomes
            // 4 cells plus 3 gaps plus the open section length.
            int totalLine = Mathf.CeilToInt(dataCount / (float)maxPerLine);
            if (content == null)
                return;
            switch (arrangement)
            {
                case Arrangement.Horizontal:
                    content.sizeDelta = new Vector2(cellWidth*totalLine + cellWidthSpace*(totalLine - 1)+ GetSItemLength(), content.sizeDelta.y);
                    // Scroll goes back to the start only when asked; a section toggle passes false
                    // to keep the current position.
                    if (resetWrap)
                        content.anchoredPosition = new Vector2(0, content.anchoredPosition.y);
                    break;
                case Arrangement.Vertical:
                    content.sizeDelta = new Vector2(content.sizeDelta.x, cellHeight *totalLine+ cellHeightSpace * (totalLine - 1) + GetSItemLength());
                    if (resetWrap)
                        content.anchoredPosition = new Vector2(content.anchoredPosition.x, 0);
                    break;

            }

        }
        protected override int GetCurScrollPerLineIndex()//这个方法必须和 MoveContentByIndex 方法的index计算逻辑相同
        {
            int index = 0;
            switch (arrangement)
            {
                case Arrangement.Horizontal:
                    index = Mathf.FloorToInt(Mathf.Abs(content.anchoredPosition.x - GetSItemLength()) / (cellWidth + cellWidthSpace));
                    break;
                case Arrangement.Vertical:
                    index = Mathf.FloorToInt(Mathf.Abs(content.anchoredPosition.y - GetSItemLength()) / (cellHeight + cellHeightSpace));
                    break;
            }
            return index;
        }

        /// <summary>
        /// item元素点击事件
        /// </summary>
        /// <param name="gameObject"></param>
        protected override void OnClickTableViewItem(GameObject gameObject)
        {
            var tableItem = gameObject.GetComponent<TableViewItem>();
            if (tableItem != null)
                OnClickBack(tableItem.gameObject, tableItem.Index);
            // The state flips after OnClickBack runs, so that callback still sees the previous
            // isOpen value.
            tableItem.isOpen = !tableItem.isOpen;
            // Transform.Find with a plain name searches direct children, so the section object
            // must sit directly under the item and share sectionItem's name.
            gameObject.transform.Find(sectionItem.name).gameObject.SetActive(tableItem.isOpen);
            for (int i = 0; i < listItem.Count; i++)
            {
                var titem = listItem[i];
                // When several open sections are not allowed, every other item is marked closed
                // here before the refresh below.
                if (!SectionItemMuti && tableItem!=titem)
                {
                    titem.isOpen = false;
                }
                var index = titem.Index;
                // Only items whose Index is at or after the clicked one are refreshed; earlier
                // items keep their current layout.
                if (index >= tableItem.Index)
                {
                    RerflashItem(titem);
                }
            }
            SetUpdateContentSize(false);
            if(SetSItemOnClickBack!=null)
                SetSItemOnClickBack(tableItem.gameObject, tableItem.Index, tableItem.isOpen);
        }
        /// <summary>
        /// 与TableView保持一致即可
        /// </summary>
        /// <param name="index"></param>
        public override void SetPostionByIndex(int index)
        { }
        /// <summary>
        /// 根据下标位置移动内容
        /// 逻辑和 method: @GetCurScrollPerLineIndex 保持一致
        /// </summary>
        /// <param name="index"></param>
        /// <param name="iselastic">超过边界时是否做回弹处理</param>
        public override void MoveContentByIndex(int index, bool iselastic = true, bool tween = true, float moveTime = 1)
        {
            if (content != null)
            {
                float x = 0, y = 0;
                switch (arrangement)
                {
                    case Arrangement.Horizontal:
                        // The line is index / maxPerLine. Horizontal content moves left, so x is
                        // negative, and the elastic clamp stops it where the content's right edge
                        // meets the viewport.
                        x = -(index / maxPerLine) * (cellWidth + cellWidthSpace) + StartWidthSpace ;
                        y = content.anchoredPosition.y;
                        if (iselastic)
                        {
                            x = x < -(content.sizeDelta.x - scrollRect.viewport.rect.size.x) ? -(content.sizeDelta.x - scrollRect.viewport.rect.size.x) : x;
                        }
                        break;
                    case Arrangement.Vertical:
                        x = content.anchoredPosition.x;
                        y = index / maxPerLine * (cellHeight + cellHeightSpace) - StartHeightSpace  ;
                        if (iselastic)
                        {
                            y = y > content.sizeDelta.y - scrollRect.viewport.rect.size.y ? content.sizeDelta.y - scrollRect.viewport.rect.size.y : y;
                        }
                        break;

                }
                if (tween)
                {
                    // The tween moves the content's local position through DOTween, while the else
                    // branch sets anchoredPosition directly.
                    if (arrangement == Arrangement.Horizontal)
                    {
                        scrollRect.content.DOLocalMoveX(x, moveTime);
                    }
                    else
                    {
                        scrollRect.content.DOLocalMoveY(y, moveTime);
                    }
                }
                else
                {
                    content.anchoredPosition = new Vector2(x, y);
                }

            }
        }
        /// <summary>
        /// 根据下标获取本地位置(item)
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override Vector3 GetLocalPositionByIndex(int index)
        {
            float x = 0, y = 0, z = 0;
            switch (arrangement)
            {
                case Arrangement.Horizontal:
                    x = index / maxPerLine * (cellWidth + cellWidthSpace) + StartWidthSpace + GetSItemLengthByIndex(index);
                    y = -(index % maxPerLine) * (cellHeight + cellHeightSpace) + offy - StartHeightSpace ;
                    break;
                case Arrangement.Vertical:
                    // Vertical layout fills rows left to right: index 5 with maxPerLine 2 is
                    // column 1, row 2, and y moves down further for each open section before it.
                    x = index % maxPerLine * (cellWidth + cellWidthSpace) + offx + StartWidthSpace ;
                    y = -(index / maxPerLine) * (cellHeight + cellHeightSpace) - StartHeightSpace - GetSItemLengthByIndex(index);
                    break;

            }
            return new Vector3(x, y, z);
        }
        void Awake()
        {

        }
        void Start()
        {
            UpdateBeyondBoundaryValue();

        }

        void OnDestroy()
        {
            // Drops the base callbacks so a destroyed list keeps no references to handler objects.
            SetItemCallBack = null;
            SetItemSelectCallBack = null;
            SetOnClickBack = null;
        }

    }
}
