/*
 * Draws a row of Sum sign-in cells (7 by default) through the ItemList on the same object.
 * SetCount sets the current day and redraws every cell, with Sign filling each one. The
 * current-day cell gets a button that opens the sign popup, and earlier cells are marked done.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class SignItem : SignItemBase
    {
        public UserSignView UserSignView;

        private ItemList _contentItemlist;

        public int Sum = 7;
        private int _index;
        private bool _isSign;
        public override void Awake()
        {
            base.Awake();
            _contentItemlist = GetComponent<ItemList>();
        }

        /// <summary>
        /// Redraws all Sum cells, calling Sign for each index from 0.
        /// </summary>
        public void SetCount(int n)
        {
            _index = n;
            _contentItemlist.Reset();
            for (int i = 0; i < Sum; i++)
            {
                _contentItemlist.Refresh<int>(i, i, (x, o) => Sign(x, o));

            }
        }

        /// <summary>
        /// Only stores the flag; Sign reads it at draw time, so it shows after the next SetCount.
        /// </summary>
        public void SetIsSign(bool isSign)
        {
            _isSign = isSign;
        }

        void Sign(int n, GameObject obj)
        {
            var objref = obj.GetComponent<GameObjectRef>();

            objref["Text"].GetComponent<Text>().text = "第" + (n + 1) + "天";
            objref["Grade"].GetComponent<Text>().text = "+" + SignGrade(n + 1);

            // Cells are redrawn on every change, so the handler is taken off before it is added.
            EventTriggerListener.Get(objref["Btn"]).OnClick -= Btn_OnClick;
            EventTriggerListener.Get(objref["Btn"]).OnClick += Btn_OnClick;
            // With _index 2 and not signed, cells 0–1 show OK, cell 2 shows the button, and cells
            // 3–6 show neither.
            objref["Btn"].SetActive(n == _index && !_isSign);
            objref["OK"].SetActive(n < _index);
        }

        private async void Btn_OnClick(GameObject obj)
        {
            print("签到弹窗");
            // The popup gets the _index current when the await resumes.
            var gui= await GuiManager.Instance.OpenAsync<SignGui>();
            gui.SetData(_index);
        }

        /// <summary>
        /// Days 1–6 give 3, 5, 8, 12, 17 and 23; day 7 and any later day give 29.
        /// </summary>
        int SignGrade(int n)
        {
            if (n==1)
            {
                return 3;
            }
            else if (n==2)
            {
                return 5;
            }
            else if (n == 3)
            {
                return 8;
            }
            else if (n == 4)
            {
                return 12;
            }
            else if (n == 5)
            {
                return 17;
            }
            else if (n == 6)
            {
                return 23;
            }
            else
            {
                return 29;
            }
        }
    }
}
