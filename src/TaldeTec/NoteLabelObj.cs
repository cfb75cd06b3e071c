/*
 * Places a note's comma-separated tags as flowing rows. SetLabel splits the string and resets
 * LabelItemList, then DrawLabel measures each tag with its Text font and moves a running x,y
 * cursor, shifting y by Vertical when a tag would end at or past Width.
 */
using System;
using UnityEngine;
using uFrame.Kernel;
using UniRx;
using uFrame.IOC;
using FensaBex.TaldeTec.View;
using System.Linq;
using FensaBex.Common;
using UnityEngine.UI;
namespace TaldeTec
{
	public class NoteLabelObj : NoteLabelObjBase
	{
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
        public override void Awake()
        {
            base.Awake();

        }

		public void SetLabel(string label)
		{
			var labelAll = label.Split(',').ToList();
			LabelItemList.Reset();
			// Both cursor fields persist between calls, so they are zeroed here before the new
			// tags are placed.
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
			// A tag whose measured width reaches Width is skipped entirely, and its object is left
			// unchanged.
			if(lenth>=Width) return;
			var inst = _posX1 + lenth + Horizontal;
            if (inst >= Width)
            {
                _posX1 = 0;
                _posY1 += Vertical;
            }
			// Each tag is drawn Horizontal past the cursor, so with Horizontal 8 the first tag on
			// a row sits at x 8.
			obj.GetComponent<RectTransform>().anchoredPosition = new Vector2(_posX1+Horizontal, _posY1);
			text.text = n;
			_posX1 = _posX1 + lenth + Horizontal;
		}

		private int CalculateLengthOfText(string message,Text tex)
        {
            int totalLength = 0;
            Font myFont = tex.font;
            // Glyphs are requested into the font texture first so GetCharacterInfo can return
            // their advances.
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
	}
	
}
