/*
 * Lays out relation entries as a flowing, wrapping row of labels, reusing a pool of cloned items.
 * InitList hides every pooled item and resets the layout cursor. It then passes each entry through
 * Refresh, which reuses or clones an item and hands it to DrawItem. DrawItem places each label
 * right after the previous one, using the shared prevPos/prevLenght cursor, and starts a new row
 * when the next label would reach x = 500.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TaldeTec;

namespace FensaBex.TaldeTec.View
{
    /// <summary>
    /// 绘制相关人物
    /// </summary>
    public class DrawRelateFigures : MonoBehaviour
    {
        public GameObject ItemTemplate;

        public float Horizontal = 15;
        public float Vertical = 10;
        /// <summary>
        /// Pool of item clones indexed by entry position; it only grows, and items beyond the
        /// current list stay hidden.
        /// </summary>
        private readonly List<GameObject> mItemList = new List<GameObject>();

        private Vector3 prevPos = new Vector3(0, -40, 0);
        private float prevLenght = 0;

        public void InitList(List<FigureRelationDto> figureRelationDtos)
        {
            Reset();

            prevPos = new Vector3(0, -40, 0);
            prevLenght = 0;

            if (figureRelationDtos == null)
                return;
         

            //绘制节点
            for (var i = 0; i < figureRelationDtos.Count; i++)
            {
                Refresh(i, figureRelationDtos[i], DrawItem);
            }
        }
        
        private void DrawItem(FigureRelationDto figureRelationDto,GameObject obj,int index)
        {
            var itemView = obj.GetComponent<RelateItem>();
            var rect = obj.GetComponent<RectTransform>();
            var lenght = itemView.ShowRelateText(figureRelationDto);

            // Right edge of the new slot: the previous centre plus half the previous slot plus
            // this slot's full width. E.g. with Horizontal 15, a first label of width 100 sits at
            // x 57.5 with slot 115; a second of width 60 gives a limit of 57.5 + 57.5 + 75 = 190
            // and a centre of 152.5.
            var limitLenght = prevPos.x + prevLenght / 2 + lenght + Horizontal;

            // Wraps to a new row Vertical units lower, with the cursor back at x 0 and no previous
            // slot.
            if (limitLenght >= 500)
            {
                prevPos = new Vector3(0, prevPos.y - Vertical, 0);
                prevLenght = 0;
            }
            rect.anchoredPosition = (new Vector3((prevLenght + lenght + Horizontal) / 2 + prevPos.x, prevPos.y));
            prevPos = rect.anchoredPosition;
            prevLenght = lenght + Horizontal;
        }
        
        

        private void Reset()
        {
            foreach (GameObject item in mItemList)
            {
                item.SetActive(false);
            }
        }


        private void Refresh<T>(int index, T data, Action<T, GameObject, int> draw, bool isActive = true)
        {
            if (mItemList == null)
                return;

            if (index < mItemList.Count)
            {
                mItemList[index].SetActive(isActive);
                draw(data, mItemList[index], index);
            }
            else
            {
                GameObject view = UnityEngine.Object.Instantiate(ItemTemplate);
                view.SetActive(isActive);
                // Parented beside the template with worldPositionStays false, so the clone keeps
                // its local layout values.
                view.transform.SetParent(ItemTemplate.transform.parent, false);
                mItemList.Add(view);

                draw(data, view, index);
            }
        }
    }
}
