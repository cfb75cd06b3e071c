/*
 * Renders one message row from a NewsDto and marks it read on click. For stamp-type messages a
 * click also closes the news center and publishes a click event carrying the parsed place id.
 * Awake resolves RestService from the uFrame container and the widgets from the GameObjectRef.
 * SetData then fills the read state, type title, time, content and a type-specific action label. A
 * click subscribes a self-removing handler to RestService.HttpPutConnect, sends the read request,
 * then branches on the message type; every step reads the stored DTO, so SetData must come first.
 */
using Assets.Code.MessageCenter.Services;
using FensaBex.Common;
using TaldeTec;
using System;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    public class NewsTemplate : MonoBehaviour, IPointerClickHandler
    {
        private readonly Color32 gray1 = new Color32(160, 160, 160, 255);
        private readonly Color32 gray2 = new Color32(94, 87, 71, 255);
        private readonly Color32 orange = new Color32(251, 118, 43, 255);
        private NewsDto mNewsDto;
        private Text mNewsTitle;
        private GameObject mRead;
        private GameObject mReaded;
        private Text mTypeText;
        private Text mContent;
        private Text mTime;

        private RestService RestService { get; set; }

        public void OnPointerClick(PointerEventData eventData)
        {
            // Subscribed before UpdateState so a HttpPutConnect raised by the read request reaches
            // Conncet. Conncet removes itself on its first call, so each subscription serves one
            // event.
            RestService.HttpPutConnect += Conncet;
            UpdateState();
            PointerClick();
        }

        private void Awake()
        {
            Initialize();
        }

        private void Initialize()
        {
            // Resolved once per instance; OnPointerClick relies on it being set before any click.
            RestService = uFrame.Kernel.uFrameKernel.Container.Resolve<RestService>();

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
            MessageService.Instance.ReadMessage(mNewsDto.Id.ToString());
        }

        public void SetData(NewsDto newsDto)
        {
            mNewsDto = newsDto;

            ShowRead();
            ShowNewsType();
            ShowTime();
            ShowContent();
            ShowTypeText();
        }

        private void ShowRead()
        {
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
            // Types other than these three leave the title as it was.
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
            else
            {
                return;
            }
        }

        private void ShowTypeText()
        {
            // The label's color was already chosen by ShowRead; this only picks the text, and
            // other types keep the previous text.
            if (mNewsDto.Type == MessageType.Award)
            {
                mTypeText.text = "查看奖励>>";
            }
            else if (mNewsDto.Type == MessageType.Path)
            {
                mTypeText.text = "查看路线>>";
            }
            else if (mNewsDto.Type == MessageType.Signet)
            {
                mTypeText.text = "查看地图>>";
            }
        }

        private void ShowTime()
        {
            mTime.text = SetTime(mNewsDto.GetTime, DateTime.Now);
        }

        private string SetTime(DateTime t, DateTime now)
        {
            // Same-day messages show the hour and a zero-padded minute, e.g. 14:07; any other date
            // shows month and day, e.g. "11月2日".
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

        private void ToAward()
        {
        }

        private void ToPathDetail()
        {
            print("路线信息");
        }

        private void ToSigent()
        {
            // Parameter must hold an integer place id. int.Parse throws on null or non-numeric
            // text, and by then the news center has already been closed.
            print("印章消息" + mNewsDto.Parameter);
            GuiManager.Instance.Close("NewsCenterGui");
            var signetId = int.Parse(mNewsDto.Parameter);
            // Publishes the stamp click with the parsed id to uFrame subscribers; no reply is read
            // here.
            uFrame.Kernel.uFrameKernel.Instance.Publish(new ClickMessageEvent() { messageType = MessageType.Signet,PlaceId = signetId });
        }

        private void Conncet(bool disconnect)
        {
            // Detached first so this handler runs once per subscription; only a true flag shows
            // the connection-failure toast.
            RestService.HttpPutConnect -= Conncet;
            if (disconnect)
            {
                Toast.Instance.ConnectFail();
            }
        }
        private void PointerClick()
        {
            // Runs after the read request has been sent, so the read call happens even for types
            // that have no action here.
            if (mNewsDto.Type == MessageType.Award)
            {
                ToAward();
            }
            else if (mNewsDto.Type == MessageType.Path)
            {
            }
            else if (mNewsDto.Type == MessageType.Signet)
            {
                ToSigent();
            }
            else
            {
                return;
            }

        }
    }
}
