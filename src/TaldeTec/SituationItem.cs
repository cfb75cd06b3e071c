/*
 * List entry whose text and image fields are filled from outside. It switches between two preset
 * heights and routes clicks. A click plays the click sound, then opens VideoGui with Video when
 * that path is set, and otherwise opens NoteGui with Name and Json.
 */
using FensaBex.Common;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// 日志，视角列表的选项
    /// </summary>
    public class SituationItem : MonoBehaviour, IPointerClickHandler
    {
        //名称
        public Text TopName;
        //地址
        public Text Address;
        //时间
        public Text Time;
        //简介
        public Text Intro;
        //名称2
        public Text NomalpName;
        //日志贴图
        public Image Icon;
        //视频路径
        public string Video;
        //游记路径
        public string Json;
        //名称
        public string Name;
        //视频图标
        public GameObject VideoIcon;
        //置顶图标
        public GameObject TopShow;
        //选项的rect
        RectTransform _selRectTransform;
        //选项对应的两种size
        readonly Vector2[] _sizes =
        {
            new Vector2(674f,417f),
            new Vector2(674f,203f),
        };
        /// <summary>
        /// 设置选项的size
        /// </summary>
        /// <param name="index"></param>
        public void SetSize(int index)
        {
            if (_selRectTransform == null)
            {
                _selRectTransform = GetComponent<RectTransform>();
            }
            // An index of 0 gives 674x417 and 1 gives 674x203; any other index throws
            // IndexOutOfRangeException.
            _selRectTransform.sizeDelta = _sizes[index];
        }
        /// <summary>
        /// 选项点击事件
        /// </summary>
        /// <param name="eventData"></param>
        public void OnPointerClick(PointerEventData eventData)
        {
            AudioManager.Instance.PlayAudio("click");
            // For example, a Video of "" or null opens NoteGui even when Json is set, while any
            // non-empty Video takes priority.
            if (string.IsNullOrEmpty(Video))
            {
                GuiManager.Instance.Open<NoteGui>(Name, Json);
            }
            else
            {
                GuiManager.Instance.Open<VideoGui>(Video);
            }
        }
    }
}
