/*
 * Drives a vertical snapping number picker. SetBounds fills the item list with one entry per value
 * in a range. Each DateScrollListItem reports itself through SetObj while it sits near the marker,
 * and the list then stores that object and value and raises OnChangeValue. When dragging stops, or
 * once after isInit is set, BackToObj tweens the content so that the current object lines up with
 * mTarget.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.Common
{
    public class DateScrollList : MonoBehaviour
    {
        //滑动返回
        private bool isBacking;
        /// <summary>
        /// While this is true, SetObj ignores item reports; the snap tween's completion clears it.
        /// </summary>
        private bool isRefreshing;

        public event Action OnChangeValue;

        public bool isInit;
        public RectTransform mContent;

        [SerializeField]
        private GameObject mCurrentObject;

        //列表
        public FensaBex.TaldeTec.View.ItemList mItemList; 
        public ScrollRectMe mScrollRectMe;
        public Transform mTarget;
        public string Postfix;
        public int Value;

        void Awake()
        {
            mScrollRectMe.stopDrag += BackToObj;
        }

        void Update()
        {
            if (isInit)
            {
                // Invoke finds BackToObj by its name string, so renaming that method silently
                // stops this delayed snap.
                Invoke("BackToObj", 0.1f);
                isInit = false;
            }
        }

        public void SetBounds(int min, int max)
        {
            mItemList.Reset();
            // The range is inclusive: min 1 and max 12 give 12 entries, with values 1 to 12 at
            // indices 0 to 11.
            for (int i = 0; i < (max - min) + 1; i++)
            {
                mItemList.Refresh<int>(i, min + i, Draw, true);
            }
        }

        public void SetObj(GameObject obj, int value)
        {
            if (isRefreshing)
                return;

            if (!obj)
                return;

            // The centred item reports itself every frame, so only a change of object sets Value
            // and fires OnChangeValue.
            if (!mCurrentObject || mCurrentObject != obj)
            {
                mCurrentObject = obj;
                Value = value;
                if (OnChangeValue != null)
                    OnChangeValue();
            }
        }

        public void ScrollTo(int index)
        {
            // The clamp keeps the index valid, and the content then moves 58 units per index from
            // its current position. For example, index 3 shifts it by 174, relative to where it
            // is, not to an absolute spot.
            index = Mathf.Clamp(index, 0, mItemList.Count - 1);
            var pos = mContent.anchoredPosition;
            pos += new Vector2(0, 58 * index);
            mContent.anchoredPosition = pos;
        }

        private void BackToObj()
        {
            if (isBacking)
            {
                // Any running snap tween is killed first, so two tweens never fight over the
                // content.
                mContent.DOKill();
            }

            isBacking = true;

            var targetObj = mCurrentObject;
            ToTargetObj(targetObj, 0.1f);
        }

        private void ToTargetObj(GameObject targetObj, float time)
        {
            if (!targetObj)
                return;

            // Moving the content by this world-space y difference over the given time brings the
            // target object's y onto mTarget's y.
            var sub = mTarget.position - targetObj.transform.position;
            mContent.DOMoveY(mContent.position.y + sub.y, time).OnComplete(() =>
            {
                isBacking = false;
                if (isRefreshing)
                {
                    isRefreshing = false;
                }
            });
        }

        private void Draw(int n, GameObject obj)
        {
            obj.GetComponent<Text>().text = n + Postfix;
            // The item keeps this value and hands it back through SetObj when it becomes centred.
            obj.GetComponent<DateScrollListItem>().mValue = n;
        }
    }
}
