/*
 * Service hub set up by the uFrame kernel. Its four buttons open other pages, and each enable
 * publishes RefreshServesGuiEvent. The recommendation list comes back as
 * RefreshServeRecommendEvent and is cached, then drawn through a TableView that fills rows on
 * demand via RefreshItem.
 */
using System.Collections.Generic;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using uFrame.Kernel;
using UnityEngine;
using UniRx;

namespace TaldeTec
{
    public class ServiceGui : uFrameComponent
    {
        private GameObject _recommendViewGo;

        /// <summary>
        /// Null until the first refresh event; RefreshViewHandle uses that null to tell a first
        /// load from a reload.
        /// </summary>
        private TableView _recommendView;

        private List<ServeItemViewModel> _recommends;

        public override void KernelLoaded()
        {
            base.KernelLoaded();

            GameObjectRef refs = GetComponent<GameObjectRef>();
            _recommendViewGo = refs["TableView"];

            EventTriggerListener.Get(refs["SceneBtn"]).OnClick += SceneBtn_OnClick;
            EventTriggerListener.Get(refs["WeatherBtn"]).OnClick += WeatherBtn_OnClick;
            EventTriggerListener.Get(refs["AidBtn"]).OnClick += AidBtn_OnClick;
            EventTriggerListener.Get(refs["InfoBtn"]).OnClick += InfoBtn_OnClick;

            // The subscription is disposed when this object is destroyed.
            this.OnEvent<RefreshServeRecommendEvent>().Subscribe(RefreshViewHandle).AddTo(gameObject);
        }

        /// <summary>
        /// Asks for fresh recommendations every time the object becomes active; the reply is
        /// handled by RefreshViewHandle through the subscription made in KernelLoaded.
        /// </summary>
        void OnEnable()
        {
            this.Publish(new RefreshServesGuiEvent());
        }

        private void WeatherBtn_OnClick(GameObject obj)
        {
            GuiManager.Instance.Open<WeatherGui>();
        }

        private void SceneBtn_OnClick(GameObject obj)
        {
        }

        private void AidBtn_OnClick(GameObject obj)
        {
            print("咨询");
            GuiManager.Instance.Open<AdvisoryGui>();
        }
        
        private void InfoBtn_OnClick(GameObject obj)
        {
            print("救援");
            GuiManager.Instance.Open<RescueGui>();
        }

        private void RefreshViewHandle(RefreshServeRecommendEvent evt)
        {
            _recommends = evt.Recommends;
            // The first event fetches the TableView, hooks the row callback and builds the list.
            // Later events reload with the new count, so the callback is never added twice.
            if (_recommendView == null)
            {
                _recommendView = _recommendViewGo.GetComponent<TableView>();
                _recommendView.SetItemCallBack += RefreshItem;
                _recommendView.InitList(_recommends.Count);
            }
            else
            {
                _recommendView.ReLoad(_recommends.Count, true);
            }
        }

        private void RefreshItem(GameObject go, int index)
        {
            ServeItemView itemView = go.GetComponent<ServeItemView>();
            // Rows read the cached list, so they show whatever list the most recent event stored.
            itemView.SetViewModle(_recommends[index]);
        }
        
    }
}
