/*
 * Keeps a SignalR hub connection to the server and turns its pushes into kernel events. Setup
 * derives the hub URL and copies the stored token into Jwt. Loaded needs that URL: it builds the
 * connection with a JSON protocol, registers every handler and only then starts connecting, so no
 * push arrives before its handler exists. Level changes and single-user email pushes are acted on
 * only when their user id matches the signed-in user.
 */
using System;
using Assets.Code.Accomplishment.Dto;
using Assets.Code.Accomplishment.Services;
using BestHTTP.SignalRCore;
using BestHTTP.SignalRCore.Encoders;
using FensaBex.Common;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    public class HubService : SystemService
    {
        [Inject] public SettingService SettingService { get;  set; }

        private HubConnection _hub;
        public string Url { get; set; }
        public string Jwt { get; set; }
        
        public IObserver<ClickAccomplishment> ShowOneAccomplishment { get; private set; }

        public override void Setup()
        {
            base.Setup();

            var url = UrlHelper.GetSeverUrl();
            // Drops the last four characters of the server URL, whatever they are, and appends
            // "/signalr"; a URL shorter than four characters makes Substring throw.
            Url = url.Substring(0, url.Length - 4) + "/signalr";

            if (!string.IsNullOrEmpty(SettingService.Token))
            {
                Jwt = SettingService.Token;
            }
        }

        public override void Loaded()
        {
            base.Loaded();
            
            _hub = new HubConnection(new Uri(Url), new JsonProtocol(new JsonDotNetEncoder()));

            _hub.OnConnected += Hub_OnConnected;

            _hub.On<RefreshLevelDto>("ChangeLevelEvent", p =>
            {
                if (p.UserId == SettingService.UserId)
                {
                    Debug.Log("连接---- ChangeLevelEvent!!  " + p.UserId + ": " + p.UpLevelOrder);
                    // The flag is set before the event is published, so subscribers that read it
                    // see true.
                    AccomplishmentService.Instance.RefreshLevel = true;
                    this.Publish(new RefreshMineLevelEvent());
                }
            });

            AddEmailListener();
            
            _hub.StartConnect();
        }

        private void Hub_OnConnected(HubConnection obj)
        {
            Debug.Log("Hub 连接成功");
        }

        
        private void GetAccomplishment(string accomplishmentName, string icon, int state, string time, string condition)
        {
            Debug.Log("GetAchievementId: " + accomplishmentName);
            Toast.Instance.ShowMessage("恭喜完成 " + accomplishmentName + " 成就");
        }

        private void RefreshUserGrade(int grade)
        {
            
        }

        private void AddEmailListener()
        {
            // There is no user filter here: every connected client refreshes its email list and
            // red point.
            _hub.On("GetNewEmail", () =>
            {
                this.Publish(new RefreshEmailsEvent());
                this.Publish(new RefreshMainEmailRedPointEvent());
            });
            
            _hub.On<long>("GetSingleNewEmail", userId =>
            {
                if (userId == SettingService.UserId)
                {
                    this.Publish(new RefreshEmailsEvent());
                    this.Publish(new RefreshMainEmailRedPointEvent());
                }
                
            });
        }
    }
}
