/*
 * Lays out comma-separated tag labels as flowing rows inside a container of fixed Width. SetLabel
 * splits the string, resets the ItemList and hands each item to DrawLabel. DrawLabel measures the
 * text with its font and advances a shared x,y cursor, wrapping to a new row when the next label
 * would reach Width.
 */
using System;
using UnityEngine;
using uFrame.Kernel;
using UniRx;
using uFrame.IOC;
using FensaBex.TaldeTec.View;
using FensaBex.Common;
using System.Linq;
using UnityEngine.UI;


namespace TaldeTec
{
    public class HotelLabelObj : HotelLabelObjBase
    {
        #region PRIVATE
        /// <summary>
        /// 标签容器
        /// </summary>
        public ItemList LabelItemList;
        /// <summary>
        ///横向间距
        /// </summary>
        public float Horizontal;
        /// <summary>
        /// 纵向间距
        /// </summary>
        public float Vertical;
        /// <summary>
        /// 容器高度
        /// </summary>
        public float Hight;
        /// <summary>
        /// 容器宽度
        /// </summary>
        public float Width;
        private float _posX1;
        private float _posY1;
        /// <summary>
        /// A null label throws on Split, while an empty string still yields one empty label.
        /// </summary>
        public void SetLabel(string label)
        {
            var labelAll = label.Split(',').ToList();
            LabelItemList.Reset();
            // The cursor fields outlive each call, so they restart at zero for a new label set.
            _posX1 = 0;
            _posY1 = 0;
            for (int i = 0; i < labelAll.Count; i++)
            {
                LabelItemList.Refresh(i, labelAll[i], (n, obj) => { DrawLabel(n, obj); });
            }
        }
        private void DrawLabel(string n, GameObject obj)
        {
            var text = obj.GetComponent<Text>();
            var lenth = CalculateLengthOfText(n, text);
            // A label whose measured width is Width or more is skipped, and its object's text and
            // position stay as they were.
            if (lenth >= Width) return;
            // inst is where this label would end. With Width 300, Horizontal 10 and the cursor at
            // 290, a label 50 wide gives 350, so it starts a new row and is drawn at x 10.
            var inst = _posX1 + lenth + Horizontal;
            if (inst >= Width)
            {
                _posX1 = 0;
                _posY1 += Vertical;
            }
            obj.GetComponent<RectTransform>().anchoredPosition = new Vector2(_posX1 + Horizontal, _posY1);
            text.text = n;
            _posX1 = _posX1 + lenth + Horizontal;
        }

        /// <summary>
        /// Width in pixels is the sum of each character's advance at the Text's font size.
        /// </summary>
        private int CalculateLengthOfText(string message, Text tex)
        {
            int totalLength = 0;
            Font myFont = tex.font;
            myFont.RequestCharactersInTexture(message, tex.fontSize, tex.fontStyle);
            CharacterInfo characterInfo = new CharacterInfo();

            char[] arr = message.ToCharArray();

            foreach (char c in arr)
            {
                myFont.GetCharacterInfo(c, out characterInfo, tex.fontSize);
                totalLength += characterInfo.advance;
            }

            return totalLength;
        }
        #endregion
    }

}
