/*
 * A clickable hotel card. It shows a picture, remembers a hotel id and opens HotelGui with it on
 * click, and lays out comma-separated tags in wrapping rows. SetLabel resets the ItemList and
 * sends each tag through DrawLabel, which places the tag after the previous one and starts a new
 * row when it would reach Width.
 */
using System;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Linq;
namespace TaldeTec
{
	public class HotelObj : HotelObjBase, IPointerClickHandler
	{
		#region PRIVATE
		private int _hotelId;

		public Image Picture;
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

        public override void Awake()
        {
            base.Awake();
        }
        /// <summary>
        /// The id is 0 until set, and OnPointerClick opens HotelGui with whatever is stored.
        /// </summary>
        public void SetId(int id)
		{
			_hotelId = id;
        }

        public void SetPicture(Texture2D texture)
        {
            UnityUtils.ChangeImageSprite(Picture, texture);
        }

		public void SetLabel(string label)
		{
			var labelAll = label.Split(',').ToList();
			LabelItemList.Reset();
			// The cursor is reset so a new tag set starts again at the first row.
			_posX1=0;
			_posY1=0;
			for (int i = 0; i < labelAll.Count; i++)
			{
				LabelItemList.Refresh(i, labelAll[i], (n, obj) => { DrawLabel(n, obj); });
			}
		}
		private void DrawLabel(string n, GameObject obj)
		{
			var text = obj.GetComponent<Text>();
			var lenth = CalculateLengthOfText(n,text);
			// Tags as wide as the container or wider are neither moved nor relabeled.
			if(lenth>=Width) return;
			// Example with Width 300 and Horizontal 10: tags 120 and 150 wide land at x 10 and
			// 140, leaving the cursor at 290. A third tag 50 wide gives 350, so it moves y by
			// Vertical and is placed at x 10.
			var inst = _posX1 + lenth + Horizontal;
            if (inst >= Width)
            {
                _posX1 = 0;
                _posY1 += Vertical;
            }
			obj.GetComponent<RectTransform>().anchoredPosition = new Vector2(_posX1+Horizontal, _posY1);
			text.text = n;
			_posX1 = _posX1 + lenth + Horizontal;
		}
		#endregion
		#region PROPERTIES


		#endregion

		#region IPointerClickHandler 成员

		public void OnPointerClick(PointerEventData eventData)
		{
            MonoBehaviour.print(_hotelId);
			GuiManager.Instance.Open<HotelGui>(_hotelId);
		}

		#endregion

		#region PUBLIC METHOD
		#endregion
		#region OVERRIDES

		/// <summary>
		/// Adds up each character's advance at the Text's font size. The characters are first
		/// requested from the font so GetCharacterInfo finds them.
		/// </summary>
		private int CalculateLengthOfText(string message,Text tex)
        {
            int totalLength = 0;
            Font myFont = tex.font;
            myFont.RequestCharactersInTexture(message, tex.fontSize,tex.fontStyle);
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
