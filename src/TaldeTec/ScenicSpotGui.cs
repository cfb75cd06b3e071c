/*
 * Drives the scenic-spot panel. Awake creates the view model from a controller resolved in the
 * uFrame container, binds seven buttons to one click handler, and subscribes to two events. A
 * refresh-recommend event re-runs the view's data query through Open, and a map-only-place event
 * is answered by publishing a request to open the scenic area map. Clicks are routed by the name
 * of the clicked button object.
 */
using System;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using UniRx;

namespace TaldeTec
{
    public class ScenicSpotGui : uFrameComponent
    {
        public ScenicSpotGuiView View;

        public System.Action BackAction;

        public void Awake()
        {
            View.ViewModelObject = uFrameKernel.Container.Resolve<ScenicSpotGuiController>().Create("ScenicSpot");

            var refs = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(refs["AllBtn"]).OnClick += Btn_OnClick;
            EventTriggerListener.Get(refs["InfoBtn"]).OnClick += Btn_OnClick;
            EventTriggerListener.Get(refs["SceneBtn"]).OnClick += Btn_OnClick;
            EventTriggerListener.Get(refs["TicketBtn"]).OnClick += Btn_OnClick;
            EventTriggerListener.Get(refs["SearchBtn"]).OnClick += Btn_OnClick;
            EventTriggerListener.Get(refs["WeatherBtn"]).OnClick += Btn_OnClick;
            EventTriggerListener.Get(refs["BoatTicketBtn"]).OnClick += Btn_OnClick;
            // Both subscriptions are tied to this component through DisposeWith, so their handlers
            // end with it.
            this.OnEvent<RefreshRecommendPlaceEvent>().Subscribe(p => { Open(); }).DisposeWith(this);
            this.OnEvent<MapOnlyPlaceEvent_Revice>().Subscribe(p => { this.Publish(new ScenicAreaMapEvent() {isOpen = true}); }).DisposeWith(this);
        }

        public void Open()
        {
            View.ExecuteRefreshData(); //执行查询
        }

        /// <summary>
        /// 按钮点击操作
        /// </summary>
        /// <param name="obj">按钮数据</param>
        private async void Btn_OnClick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
            // The switch matches the GameObject's name, so each case string must equal the name
            // used in the refs lookup. InfoBtn and SceneBtn open the same screen, and a name with
            // no case only plays the click sound.
            switch (obj.name)
            {
                case "SearchBtn":
                    GuiManager.Instance.Open<SearchGui>();
                    break;
                case "SceneBtn":
                    GuiManager.Instance.Open<GeneralSituationGui>();
                    break;
                case "WeatherBtn":
                    GuiManager.Instance.Open<WeatherGui>();
                    break;
                case "BoatTicketBtn":
                    GuiManager.Instance.Open<NoteGui>("交通", "traffic.json");
                    break;
                case "TicketBtn":
                    GuiManager.Instance.Open<ScenicInformationGui>();
                    break;
                case "InfoBtn":
                    GuiManager.Instance.Open<GeneralSituationGui>();
                    break;
                case "AllBtn":
                    // Only this case awaits: the all-places screen must finish opening before the
                    // view's place list can be handed to it.
                    var allGui = await GuiManager.Instance.OpenAsync<ScenicSpotAllPlaceGui>();
                    allGui.SetAllPlace(View.ScenicSpotGui.AllPlace);
                    break;
            }
        }
    }
}
