/*
 * Fills one map area entry from a MapAreaDto by child index: the title, the introduction, a marker
 * shown for the current area, and child 5, which is hidden for the last area. It also adds one tag
 * per '|'-separated part of Tag, cloned from child 3 and pooled in objs across Init calls.
 * SetTitle recolours the same title text for the selected state.
 */
using FensaBex.Common;
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
	public class ItemMapArea : MonoBehaviour 
	{
		public List<GameObject> objs = new List<GameObject>();
		public void Init(MapAreaDto mapAreaDto, bool isCur, bool isLast)
		{
			Text textTitle = transform.GetChild(1).GetComponent<Text>();
			Text textFunc = transform.GetChild(2).GetComponent<Text>();
			GameObject goTags = transform.GetChild(3).gameObject;

			transform.GetChild(4).gameObject.SetActive(isCur);
			transform.GetChild(5).gameObject.SetActive(!isLast);

			textTitle.text = mapAreaDto.Name;
			textFunc.text = mapAreaDto.Introduction;

			string[] tags = mapAreaDto.Tag.Split('|');
			Vector3 vec3Pos = Vector3.zero;

			// When there are at least as many tags as pooled clones, existing clones are reused,
			// missing ones are created, and the tags are laid out in a row.
			if (tags.Length >= objs.Count)
			{
				for (int i = 0; i < tags.Length; i++)
				{
					GameObject go = null;
					if (i + 1 > objs.Count)
					{
						go = Instantiate(goTags);
						objs.Add(go);
					}
					else
						go = objs[i];

					go.SetActive(true);
					go.transform.SetParent(transform);
					go.transform.localScale = Vector3.one;
					// The offset is i times the previous tag's width plus 15, not a running sum.
					// With 100-wide tags, x is -114, 1 and 116.
					go.transform.localPosition = new Vector3(-114f, -224f, 0f) + vec3Pos * i;
					Text text = go.transform.GetChild(1).GetComponent<Text>();
					text.text = tags[i];

					float width = go.GetComponent<RectTransform>().sizeDelta.x;
					vec3Pos = new Vector3(width + 15, 0, 0);
				}
			}
			else
			{
				// This path shows and updates the text of the pooled tags still in use and hides
				// the extra ones; the tags in use keep their earlier position.
				for (int i = 0; i < tags.Length; i++)
				{
					objs[i].SetActive(true);
					objs[i].transform.GetChild(1).GetComponent<Text>().text = tags[i];
				}
				for (int i = tags.Length; i < objs.Count; i++)
				{
					objs[i].SetActive(false);
				}
			}

		}

		public void SetTitle(bool isSelect)
		{
			Text textTitle = transform.GetChild(1).GetComponent<Text>();
			// The selected colour is the fixed RGB 201, 101, 34 scaled to 0–1.
			if (!isSelect)
				textTitle.color = Color.black;
			else
				textTitle.color = new Color(201 / 255f, 101 / 255f, 34 / 255f);
		}
	}
}
