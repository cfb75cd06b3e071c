/*
 * Renders one message row from a NewsDto and, when the row is clicked, reports that message as
 * read to the message service. Awake resolves the child widgets by key through the GameObjectRef.
 * SetData then stores the DTO and writes its read state, type title, a fixed action label, time
 * and content into those widgets. A click forwards the stored Id, so SetData has to run after
 * Awake and before the first click.
 */
using Assets.Code.MessageCenter.Services;
using FensaBex.Common;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    using global::TaldeTec;

    public class InformTemplate : MonoBehaviour, IPointerClickHandler
    {
        private readonly Color32 gray1 = new Color32(160, 160, 160, 255);
        private readonly Color32 gray2 = new Color32(94, 87, 71, 255);
        private readonly Color32 orange = new Color32(251, 118, 43, 255);
        private Text mContent;
        private NewsDto mNewsDto;
        private Text mNewsTitle;
        private GameObject mRead;
        private GameObject mReaded;
        private Text mTime;
        private Text mTypeText;

        public void OnPointerClick(PointerEventData eventData)
        {
            // Only the read call is made here; the row's read look is set by ShowRead, which runs
            // only from SetData.
            UpdateState();
        }

        private void Awake()
        {
            Initialize();
        }

        private void Initialize()
        {
            // Each key must exist on the GameObjectRef, because every Show method writes to one of
            // these widgets.
            var refs = GetComponent<GameObjectRef>();

            mRead = refs["Read"];
            mReaded = refs["Readed"];
            mNewsTitle = refs["NewsTitle"].GetComponent<Text>();
            mTime = refs["Time"].GetComponent<Text>();
            mContent = refs["Content"].GetComponent<Text>();
            mTypeText = refs["TypeText"].GetComponent<Text>();
        }

        private void UpdateState()
        {
            // The Id is sent in its string form; a click before SetData finds mNewsDto null and
            // throws.
            MessageService.Instance.ReadMessage(mNewsDto.Id.ToString());
        }

        public void SetData(NewsDto newsDto)
        {
            mNewsDto = newsDto;


            ShowRead();
            ShowNewsType();
            ShowTypeText();

            ShowTime();
            ShowContent();
        }

        private void ShowRead()
        {
            // Read rows show the Readed marker and gray content and label; unread rows show the
            // Read marker, darker content and an orange label.
            if (mNewsDto.ReadState)
            {
                mRead.SetActive(false);
                mReaded.SetActive(true);
                mContent.color = gray1;
                mTypeText.color = gray1;
            }
            else
            {
                mRead.SetActive(true);
                mReaded.SetActive(false);
                mContent.color = gray2;
                mTypeText.color = orange;
            }
        }

        private void ShowNewsType()
        {
            // Types other than these four keep whatever title the row already had.
            if (mNewsDto.Type == MessageType.Award)
            {
                mNewsTitle.text = "奖励提醒";
            }
            else if (mNewsDto.Type == MessageType.Path)
            {
                mNewsTitle.text = "路线提醒";
            }
            else if (mNewsDto.Type == MessageType.Signet)
            {
                mNewsTitle.text = "盖章提醒";
            }
           else if (mNewsDto.Type == MessageType.System)
            {
                mNewsTitle.text = "系统消息";
            }

        }
        private void ShowTypeText()
        {
            mTypeText.text = "点击查看";
            
        }

        private void ShowTime()
        {
            mTime.text = SetTime(mNewsDto.GetTime, DateTime.Now);
        }

        private string SetTime(DateTime t, DateTime now)
        {
            // Only the calendar dates are compared, so the time of day is ignored. For example, a
            // message from today at 9:05 shows "9:05" (the minute is padded, the hour is not),
            // while any other day, past or future, such as 3 March, shows "3月3日".
            var flag = DateTime.Compare(t.Date, now.Date);
            if (flag == 0)
                if (t.Minute < 10)
                    return t.Hour + ":0" + t.Minute;
                else
                    return t.Hour + ":" + t.Minute;

            return t.Month + "月" + t.Day + "日";
        }

        private void ShowContent()
        {
            mContent.text = mNewsDto.MessageContent;
        }
    }
}
