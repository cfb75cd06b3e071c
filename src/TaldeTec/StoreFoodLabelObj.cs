/*
 * Shows one food entry as a picture and a wrapped row of tag labels, and opens StoreFoodGui with
 * its id when clicked. SetLabel splits a comma-separated string and hands each piece to
 * LabelItemList with DrawLabel as the callback. DrawLabel places the pieces left to right using
 * the running cursor _posX1, _posY1.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using FensaBex.TaldeTec.View;
using FensaBex.Common;
using UnityEngine.EventSystems;

namespace TaldeTec {
    public class StoreFoodLabelObj : StoreFoodLabelObjBase, IPointerClickHandler {
        private int _foodId;

        public Image Image;

        public ItemList LabelItemList;

        public float Horizontal = 0f;
        public float Vertical = 0f;
        public float Hight = 0f;
        public float Width = 0f;
        private float _posX1 = 0f;
        private float _posY1 = 0f;

        public void SetFoodId(int id) {
            _foodId = id;
        }

        public void SetPicture(Texture2D texture) {
            UnityUtils.ChangeImageSprite(Image, texture);
        }

        /// <summary>
        /// The cursor is reset together with the list, so each call lays the labels out again from
        /// the origin.
        /// </summary>
        public void SetLabel(string label) {
            var labelListStr = label.Split(',').ToList();
            LabelItemList.Reset();
            _posX1 = 0f;
            _posY1 = 0f;
            for (int i = 0; i < labelListStr.Count; i++) {

                LabelItemList.Refresh(i, labelListStr[i], DrawLabel, true);

            }
        }

        /// <summary>
        /// A label at least Width wide is skipped, and that item keeps the text and position it
        /// had; if Width is left at 0, every label is skipped. Otherwise, when the label's right
        /// edge would reach Width, it wraps to a new row moved by Vertical along y.
        /// </summary>
        private void DrawLabel(string n, GameObject obj) {
            var text = obj.GetComponent<Text>();
            int len = CalculateLengthOfText(n, text);

            if(len >= Width) {return;}

            var xLen = _posX1 + len + Horizontal;
            if (xLen >= Width) {
                _posX1 = 0;
                _posY1 += Vertical;
            }
            obj.GetComponent<RectTransform>().anchoredPosition = new Vector2(_posX1 + Horizontal, _posY1);

            text.text = n;

            _posX1 = _posX1 + len + Horizontal;
        }

        public void OnPointerClick(PointerEventData eventData) {
            print(_foodId);
            GuiManager.Instance.Open<StoreFoodGui>(_foodId);
        }

        /// <summary>
        /// Sums each character's advance in pixels at the Text's font size. The glyphs are
        /// requested into the font texture first so that their metrics can be read.
        /// </summary>
        private int CalculateLengthOfText(string message, Text tex) {
            int totalLength = 0;
            Font myFont = tex.font;
            myFont.RequestCharactersInTexture(message, tex.fontSize, tex.fontStyle);
            CharacterInfo characterInfo = new CharacterInfo();

            char[] arr = message.ToCharArray();

            foreach (char c in arr) {
                myFont.GetCharacterInfo(c, out characterInfo, tex.fontSize);
                totalLength += characterInfo.advance;
            }

            return totalLength;
        }
    }
}
