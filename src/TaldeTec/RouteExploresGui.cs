/*
 * Bottom list of a route's exhibits. Init binds the list view to a controller-created view model,
 * wires the back and route-detail buttons, subscribes to refresh and close-lock events, and then
 * publishes a refresh. Open slides the list up by its own height. The back button, HideGui and a
 * tap above the list slide it back to zero and then close the window through GuiManager. _unClose
 * is set by SetExploreListCloseEvent and cleared on Close, and it blocks only the tap-outside
 * closing.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using DG.Tweening;
using uFrame.Kernel;
using FensaBex.TaldeTec.View;
using FensaBex.Common;

namespace TaldeTec
{
	/// <summary>
	/// 路线下所有展品列表
	/// </summary>
	public class RouteExploresGui :BaseGui
	{
        public ExploreListView View;
        private List<ExploreItemViewModel> _exploreItems;//展品列表数据

        private GameObject _listView;//列表节点

        private const float ViewMoveTime = 0.25f;//列表动画时间
        private float _realTopY;

        private RectTransform _selfRectTransform;

        private bool _unClose;//不可以关闭

        public RouteExploresGui()
        {

        }
        public override void Init()
        {
            base.Init();
            View.ViewModelObject = uFrameKernel.Container.Resolve<ExploreListController>().Create("ExploreList");

			var refs = GetComponent<FensaBex.TaldeTec.View.GameObjectRef>();
			_listView = refs["ListView"];
			_selfRectTransform= _listView.transform.rectTransform();

			EventTriggerListener.Get(refs["BackBtn"]).OnClick += go =>
			{
			    AudioManager.Instance.PlayAudio("exit");
				_selfRectTransform.DOAnchorPos(Vector2.zero, ViewMoveTime).onComplete = () =>
				{
					GuiManager.Instance.Close(this);
				};
			};

            //展品列表详情跳转
            EventTriggerListener.Get(refs["RouteDetailBtn"]).OnClick += go =>
            {
                AudioManager.Instance.PlayAudio("click");
                GuiManager.Instance.Open<ThemeGui>(View.ExploreList.RouteId);
            };


            // Converts the list height from canvas units to screen pixels. For example, a 600-unit
            // list on a 1200-unit canvas with a 1920-pixel screen gives 960, the mouse y above
            // which a click counts as outside.
            _realTopY = Screen.height * _selfRectTransform.sizeDelta.y / GameObject.Find("Canvas").GetComponent<RectTransform>().sizeDelta.y;

            this.OnEvent<RefreshExploreListEvent>().Subscribe(p =>
            {
                View.ExecuteRefreshData();

            }).DisposeWith(this);

            #region 可以关闭设置
            this.OnEvent<SetExploreListCloseEvent>().Subscribe(p =>
            {
                _unClose = p.UnClose;
            }).DisposeWith(this);
            #endregion
            // Published after the subscription, so the view loads its data during Init.
            this.Publish(new RefreshExploreListEvent());
            
		}
        public override void Open()
        {
            base.Open();
            // Raised by its own height; every closing path animates back to 0, the hidden
            // position.
            _selfRectTransform.DOAnchorPosY(_selfRectTransform.sizeDelta.y, ViewMoveTime);
        }
        /// <summary>
        /// 降下导览列表界面
        /// </summary>
        public void HideGui()
        {
            _selfRectTransform.DOAnchorPos(Vector2.zero, ViewMoveTime).onComplete=()=>
             {
                 GuiManager.Instance.Close(this);
             };
        }
        /// <summary>
        /// 关闭导览列表界面
        /// </summary>
        public override void Close()
        {
            base.Close();
            _unClose = false;
        }

        private void Update()
		{
		
			if (Input.GetMouseButtonDown(0))
			{
				// Mouse y is in screen pixels from the bottom, the same units as _realTopY.
				if (Input.mousePosition.y > _realTopY&&!_unClose)
				{
                    AudioManager.Instance.PlayAudio("exit");
					_selfRectTransform.DOAnchorPos(Vector2.zero, ViewMoveTime).onComplete = () =>
					{
						GuiManager.Instance.Close(this);
					};
				}
			}
		}
	}
}
