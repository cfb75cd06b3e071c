/*
 * Drives the collect-and-exchange screen. Init binds the collect and route views to view models
 * made by their controllers, looks up UI objects by key, and wires the back, all and
 * back-to-single buttons plus two event subscriptions. Each time the screen gets arguments,
 * SetArgs publishes a list-refresh event and returns the scroll content and buttons to
 * single-route mode. The two modes are toggled by scaling objects to zero or one rather than
 * deactivating them.
 */
using System;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UniRx;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM.Services;



namespace TaldeTec
{
    public class CollectExchangeGui:BaseGui
    {
        public CollectExchangeView CollectView;
        public RouteInfoView RouteInfoView;

        private GameObject _routeGo;
        private GameObject _allBtnGo;
        private GameObject _backToSingleBtnGo;

        private RectTransform _content;
        public override void Init()
        {
            base.Init();
            CollectView.ViewModelObject = uFrame.Kernel.uFrameKernel.Container.Resolve<CollectExchangeController>().Create("CollectExchange");
            RouteInfoView.ViewModelObject = uFrame.Kernel.uFrameKernel.Container.Resolve<RouteInfoController>().Create("RouteInfo");
            var uiRef = GetComponent<GameObjectRef>();
            _allBtnGo = uiRef["AllBtn"];
            _routeGo = uiRef["CurRoute"];
            _content = uiRef["Content"].GetComponent<RectTransform>();
            _backToSingleBtnGo = uiRef["BackToSingle"];
            EventTriggerListener.Get(uiRef["BackBtn"]).OnClick += o =>
            {
                AudioManager.Instance.PlayAudio("exit");
                GuiManager.Instance.Close(this);
            };

            // All mode refreshes with true, hides the current route and the All button, and shows
            // the button that returns to single mode.
            EventTriggerListener.Get(_allBtnGo).OnClick += o =>
            {
                AudioManager.Instance.PlayAudio("click");
                CollectView.ExecuteRefreshData(true);
                _routeGo.transform.localScale = Vector3.zero;
                _allBtnGo.transform.localScale = Vector3.zero;
                _backToSingleBtnGo.transform.localScale = Vector3.one;
            };
            EventTriggerListener.Get(_backToSingleBtnGo).OnClick += o =>
            {
                AudioManager.Instance.PlayAudio("click");
                CollectView.ExecuteRefreshData(false);
                _routeGo.transform.localScale = Vector3.one;
                _allBtnGo.transform.localScale = Vector3.one;
                _backToSingleBtnGo.transform.localScale = Vector3.zero;
            };


            // Lives until this component is disposed, and refreshes the collect list in single
            // mode and the route info, whether the event comes from SetArgs or from elsewhere.
            this.OnEvent<HotCollectListRefreshEvent>().Subscribe(p =>
            {
                CollectView.ExecuteRefreshData(false);
                RouteInfoView.ExecuteRefresh();
            }).DisposeWith(this);


            this.OnEvent<ExchangeItemEvent>().Subscribe(p =>
            {
                CollectView.ExecuteExChangeItem(p.CollectExchangeId);
            }).DisposeWith(this);
        }

        public override void SetArgs()
        {
            base.SetArgs();
            this.Publish(new HotCollectListRefreshEvent());
            // Scrolls back to the top and restores single mode's button layout, matching the false
            // refresh requested above.
            _content.anchoredPosition = Vector2.zero;
            _routeGo.transform.localScale = Vector3.one;
            _allBtnGo.transform.localScale = Vector3.one;
            _backToSingleBtnGo.transform.localScale = Vector3.zero;
        }
    }
}
