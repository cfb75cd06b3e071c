/*
 * Shows two food entries on one card and opens StoreFoodGui with the id of the entry that was
 * clicked. Awake finds each slot's picture, tag list and click target by child name, and the
 * setters store ids and set pictures through UnityUtils.ChangeImageSprite. SetLabel1 and SetLabel2
 * split a comma-separated string and hand each tag to their slot's ItemList with DrawLabel1 or
 * DrawLabel2 as the draw callback. That callback measures the tag with the text's font and places
 * it on a row, wrapping when the row would reach Width. SetLabel resets the slot's cursor before
 * any tag is handed over.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using FensaBex.Common;
using FensaBex.TaldeTec.View;

namespace TaldeTec {
    /// <summary>
    /// Card holding two food stores. Each slot keeps its own id, image, tag list and wrap cursor,
    /// while
    /// Width, Horizontal and Vertical are shared.
    /// </summary>
    public class TravelStoreFoods : TravelStoreFoodsBase {
        private int _foodId1;
        private int _foodId2;
        private Image _image1;
        private Image _image2;
        private ItemList _labelItemList1;
        private ItemList _labelItemList2;
        /// <summary>
        /// Gap placed before each tag on a row; Vertical is the amount the row offset grows by on
        /// each wrap.
        /// </summary>
        public float Horizontal = 0f;
        public float Vertical = 0f;
        public float Hight = 0f;
        /// <summary>
        /// Row limit, in the same units as the font advances; a tag whose own width reaches it is
        /// skipped.
        /// </summary>
        public float Width = 0f;

        /// <summary>
        /// Slot 1 cursor: x is where the next tag's gap starts, and y is the current row's offset.
        /// </summary>
        private float _posX1 = 0f;
        private float _posY1 = 0f;
        private float _posX2 = 0f;
        private float _posY2 = 0f;

        /// <summary>
        /// Image1/Image2, Label1/Label2 and Food1/Food2 are child names resolved through
        /// GameObjectRef.
        /// </summary>
        public override void Awake() {
            base.Awake();
            var r = GetComponent<FensaBex.TaldeTec.View.GameObjectRef>();
            _image1 = r["Image1"].GetComponent<Image>();
            _image2 = r["Image2"].GetComponent<Image>();
            _labelItemList1 = r["Label1"].GetComponent<ItemList>();
            _labelItemList2 = r["Label2"].GetComponent<ItemList>();
            EventTriggerListener.Get(r["Food1"]).OnClick += Food1_OnClick;
            EventTriggerListener.Get(r["Food2"]).OnClick += Food2_OnClick;
        }

        public void SetFoodId1(int id) {
            _foodId1 = id;
        }

        public void SetFoodId2(int id) {
            _foodId2 = id;
        }

        public void SetImage1(Texture2D texture) {
            UnityUtils.ChangeImageSprite(_image1, texture);
        }

        public void SetImage2(Texture2D texture) {
            UnityUtils.ChangeImageSprite(_image2, texture);
        }

        /// <summary>
        /// The id is read at click time. Before SetFoodId1 it is still 0, and StoreFoodGui is
        /// opened
        /// with 0.
        /// </summary>
        private void Food1_OnClick(GameObject obj) {
            print("点击：" + _foodId1);
            OpenFood(_foodId1);

        }

        private void Food2_OnClick(GameObject obj) {
            print("点击：" + _foodId2);
            OpenFood(_foodId2);
        }

        /// <summary>
        /// Both click handlers end here, so the opened screen gets the food id as its argument.
        /// </summary>
        private void OpenFood(int id) {
            GuiManager.Instance.Open<StoreFoodGui>(id);
        }

        /// <summary>
        /// An empty label still yields one empty tag, because Split returns one element; a null
        /// label throws.
        /// </summary>
        public void SetLabel2(string label) {
            var labelListStr = label.Split(',').ToList();
            // The cursor goes back to the row start so that new tags don't continue after the
            // previous set.
            _labelItemList2.Reset();
            _posX2 = 0f;
            _posY2 = 0f;
            for (int i = 0; i < labelListStr.Count; i++) {

                _labelItemList2.Refresh(i, labelListStr[i], DrawLabel2, true);
                
            }
        }

        public void SetLabel1(string label) {
            var labelListStr = label.Split(',').ToList();
            _labelItemList1.Reset();
            _posX1 = 0f;
            _posY1 = 0f;
            for (int i = 0; i < labelListStr.Count; i++) {

                _labelItemList1.Refresh(i, labelListStr[i], DrawLabel1, true);

            }
        }

        /// <summary>
        /// Example with Width 200, Horizontal 10, Vertical 30 and tags of width 80, 80 and 50: the
        /// first two land at (10,0) and (100,0). For the third, 180+50+10 gives 240, which is past
        /// 200, so it wraps to (10,30) and the cursor ends at 60.
        /// </summary>
        private void DrawLabel1(string n, GameObject obj) {
            var text = obj.GetComponent<Text>();
            int len = CalculateLengthOfText(n, text);

            // Such a tag gets neither text nor a position here and leaves the cursor unchanged.
            if (len >= Width) { return; }

            var xLen = _posX1 + len + Horizontal;
            if (xLen >= Width) {
                _posX1 = 0;
                _posY1 += Vertical;
            }
            obj.GetComponent<RectTransform>().anchoredPosition = new Vector2(_posX1 + Horizontal, _posY1);

            text.text = n;

            // The cursor advances by width plus gap, and placement adds the gap again, so tags end
            // up Horizontal apart.
            _posX1 = _posX1 + len + Horizontal;
        }

        /// <summary>
        /// Same layout as DrawLabel1, over slot 2's cursor.
        /// </summary>
        private void DrawLabel2(string n, GameObject obj) {
            var text = obj.GetComponent<Text>();
            int len = CalculateLengthOfText(n, text);

            if (len >= Width) { return; }

            var xLen = _posX2 + len + Horizontal;
            if (xLen >= Width) {
                _posX2 = 0;
                _posY2 += Vertical;
            }
            obj.GetComponent<RectTransform>().anchoredPosition = new Vector2(_posX2 + Horizontal, _posY2);

            text.text = n;

            _posX2 = _posX2 + len + Horizontal;
        }

        /// <summary>
        /// Sums each character's font advance. Glyphs are requested at the text's size and style
        /// first so that GetCharacterInfo can find them; an empty string gives 0.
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
