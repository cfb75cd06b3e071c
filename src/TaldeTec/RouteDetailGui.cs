/*
 * Route detail screen built from name, intro, explore, comments and bottom layout items. Init
 * resolves the route service and caches the child parts from a GameObjectRef. SetArgs takes either
 * a RouteDto or a route id, fetches the route first when given an id, and then runs InitUI,
 * ResetData and InitData in that order. InitUI collects the active children of the center
 * container, and each Update sums their heights into the scroll content size so the scroll range
 * follows sections that grow. Dragging past the scroll bound shows a "more" indicator, refreshes
 * the comments, and resets the drag state after a delay.
 */
using System;
using System.Collections.Generic;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

namespace TaldeTec {
    public class RouteDetailGui : BaseGui {
        private RouteService routeService;
        private ScrollRect scrollRect;

        private RDName nameItem;
        private RDIntro introItem;
        private RDExplore exploreItem;
        private RDComments commentsItem;
        private RDBottom bottomItem;
        private GameObject moreItem;
        private GameObject centerTran;
        private List<RectTransform> centerTrans;
        private GameObject backBtn;

        private RouteDto _routeDto;
        private int _routeId;

        private float height;
        /// <summary>
        /// GetHeight resets this to zero and rebuilds it on every frame.
        /// </summary>
        private float preHeight = -1; // 实际遍历的数组的高度

        public override void Init () {
            base.Init ();
            routeService = uFrameKernel.Container.Resolve<RouteService> ();
            GameObjectRef refs = GetComponent<GameObjectRef> ();
            CreateUi (refs);

            scrollRect = refs["ScrollView"].GetComponent<ScrollRect> ();
            nameItem = refs["Name"].GetComponent<RDName>();
            introItem = refs["Intro"].GetComponent<RDIntro>();
            exploreItem = refs["Explore"].GetComponent<RDExplore>();
            commentsItem = refs["Comments"].GetComponent<RDComments>();
            bottomItem = refs["Bottom"].GetComponent<RDBottom>();
            moreItem = refs["More"];
            centerTran = refs["Center"];
            backBtn = refs["BackBtn"];
        }

        /// <summary>
        ///  路线详情
        /// </summary>
        /// <param name="args">RouteDto 或 Int 路线Dto或者路线Id</param>
        public override void SetArgs() {
            base.SetArgs ();
            _routeDto = args[0] as RouteDto;
            if (args.Length > 0) {
                if (_routeDto != null) {
                    InitUI();
                    ResetData ();
                    InitData ();
                    return ;
                 }

                // When the first argument is not a RouteDto, it is unboxed as an int route id, and
                // the view fills in only after the async fetch completes.
                _routeId = (int)args[0];
                GetRouteDto (_routeId);
            }
        }

        private async void CreateUi(GameObjectRef refs) {
            GuiHeader header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform, true);
            header.Init(this, "主题路线",  GuiHeader.BackType.Normal);
        }

        // 获取路线详细数据
        private async void GetRouteDto(int routeId) {
            _routeDto = await routeService.GetRouteById(routeId);
            InitUI();
            ResetData ();
            InitData ();
        }

        // 初始化UI
        private void InitUI() {
            // Only children that are active at this moment get measured; a child activated later
            // is not added to the list.
            centerTrans = new List<RectTransform>();
            for (int i = 0; i < centerTran.transform.childCount; i++) {
                if (centerTran.transform.GetChild(i).gameObject.activeSelf) {
                    centerTrans.Add(centerTran.transform.GetChild(i).GetComponent<RectTransform>());
                }
            }
            EventTriggerListener.Get(backBtn).OnClick += OnClick;
        }

        private void ResetData() {
            nameItem.ResetData();
            introItem.ResetData();
            exploreItem.ResetData();
            commentsItem.ResetData();
        }

        private void InitData () {
            // Nothing is filled when no route was found, so the sections keep the cleared state
            // from ResetData.
            if (_routeDto == null) {
                return;
            }
            nameItem.InitData (routeService, _routeDto);
            introItem.InitData (routeService, _routeDto);
            exploreItem.InitData (routeService, _routeDto);
            commentsItem.InitData (routeService, _routeDto.Id, CommentType.Route);
            bottomItem.InitData (routeService, _routeDto.Id, CommentType.Route, PointStateType.Route);
         }

        public override void Close () {
            base.Close ();
            // Scrolls the content back to the top so that reopening the screen starts at the first
            // section.
            scrollRect.content.anchoredPosition = new Vector2(scrollRect.content.anchoredPosition.x, 0f);
        }

        // Use this for initialization
        protected override void Start () {
            GameObjectRef refs = GetComponent<GameObjectRef> ();
            scrollRect = refs["ScrollView"].GetComponent<ScrollRect> ();
            // The drag helper reports three stages: breaking the bound shows the more indicator,
            // load refreshes the comments, and load complete hides the indicator again.
            ScrollRectDragBreak srdb = scrollRect.GetComponent<ScrollRectDragBreak>();
            srdb.onDragBreakBound += OnDragBreakBound;
            srdb.onLoadMove += OnLoadMove;
            srdb.onLoadMoveComplete += OnLoadMoveComplete;
        }

        protected void Update(){
             // centerTrans stays null until InitUI runs, so no resizing happens before the route
             // data arrives.
             if (scrollRect != null && scrollRect.enabled && centerTrans != null) {
                GetHeight(centerTran);
                scrollRect.content.sizeDelta = new Vector2(scrollRect.content.sizeDelta.x, height);
             }
        }

        private void GetHeight(GameObject obj) { // 获取content高度
            preHeight = 0;
            for( int i = 0; i < centerTrans.Count; ++i) {
                // For example, sections 200, 300 and 500 tall give a content height of 1000.
                preHeight += centerTrans[i].sizeDelta.y;
            }
            if (preHeight != height) {
                height = preHeight;
            }
        }

        private void OnDragBreakBound (bool top) {
            moreItem.SetActive (true);
        }

        private void OnLoadMove (bool load) {
            commentsItem.RefreshComment ();

            // Tools.Delay with 3 runs ResetMove on the scroll's drag component later, tied to this
            // game object.
            Tools.Delay (3, ()=>{
                ScrollRectDragBreak srdb = scrollRect.GetComponent<ScrollRectDragBreak>();
                srdb.ResetMove ();
            }, gameObject);
        }

        private void OnLoadMoveComplete(bool complete) {
            moreItem.SetActive(false);
        }

        private void OnClick(GameObject obj) {
            GuiManager.Instance.Close(this);
        }
    }
}
