/*
 * Drives a horizontal, snapping carousel of routes inside a panel that slides in and out. Awake
 * binds the view model, whose updates rebuild the items through RefreshRouteView, subscribes to
 * route events and publishes a refresh request. Each item's resting offset is kept in
 * _itemPosList. Drags clamp the list and track the nearest index; on release or tap the list
 * tweens to an offset and publishes SetMainRouteEvent if the index changed. A click below the
 * panel closes it.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using HedgehogTeam.EasyTouch;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UniRx;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class RouteListGui : uFrameComponent
    {
        /// <summary>
        /// True until the first rebuild with items jumps the list to the chosen route; the refresh
        /// and login-reset events set it again.
        /// </summary>
        private bool _isInit = true;

        private bool _isShow;

        public System.Action<bool> OnClick;

        public RouteElementView View;

        #region RouteList

        private RectTransform _selfRerRectTransform;

        private RectTransform _itemListRectTransform;

        private ItemList _routeItemList;

        private ModelCollection<RouteItemViewModel> _routes;

        /// <summary>
        /// Upper clamp for the list's x offset, letting it overshoot to the right of the first
        /// item.
        /// </summary>
        private const float DragLeft = 80f;

        private const float SpaceX = 18.2f;

        private const float ItemSize = 426f;

        private const float RectMove = 0.1f;

        private const float ViewHeight = 397.5f;

        private readonly List<Vector2> _itemPosList = new List<Vector2>();

        /// <summary>
        /// Lower clamp for the x offset: canvas width minus total content width, set on each
        /// rebuild.
        /// </summary>
        private float _dragRight;

        private Vector2 _mainCanvasSize;

        private int _curIntervalIndex;

        private int _lastIntervalIndex;

        #endregion

        public void Awake()
        {
            View.ViewModelObject =
                uFrameKernel.Container.Resolve<RouteElementController>().Create("RouteList");
            View.UpdateView = RefreshRouteView;


            var goRef = GetComponent<GameObjectRef>();
            _routeItemList = goRef["Content"].GetComponent<ItemList>();

            _selfRerRectTransform = transform.GetComponent<RectTransform>();
            _itemListRectTransform = _routeItemList.GetComponent<RectTransform>();

            _mainCanvasSize = ScreenUtils.MainCanvasSize;

            this.OnEvent<SetMainRouteEvent>().Subscribe(p => { View.ExecuteSetMainRoute(p.RouteId); }).DisposeWith(this);

            this.OnEvent<RefreshRouteListEvent>().Subscribe(p =>
            {
                _isInit = true;
                View.ExecuteRefrshRoute();
            }).DisposeWith(this);

            this.OnEvent<ResetMainRouteLoginEvent>().Subscribe(p =>
            {
                _isInit = true;
                View.ExecuteResetMainRouteWhenLogin();
            }).DisposeWith(this);

            this.Publish(new RefreshRouteListEvent());
        }

        public void ShowOrHide()
        {
            _isShow = !_isShow;

            _selfRerRectTransform.anchoredPosition = _isShow ? new Vector2(0, -728.8f) : Vector2.up * 1000f;

            if (OnClick == null) return;
            OnClick(_isShow);
        }

        public bool GetShow()
        {
            return _isShow;
        }

        private void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                // Converts the click to canvas units measured from the top, e.g. on a 1080-pixel
                // screen with a 1920-high canvas, a click at y = 540 maps to 960.
                float mousePositionY =
                    (Screen.height - Input.mousePosition.y) * _mainCanvasSize.y / Screen.height;
                // Clicks lower than ViewHeight from the top close the open panel.
                if (_isShow && mousePositionY > ViewHeight)
                {
                    AudioManager.Instance.PlayAudio("exit");
                    ShowOrHide();
                }
            }
        }

        #region RoteModel

        /// <summary>
        /// Rebuilds every item each time the view model updates and records each item's resting
        /// offset as i × (ItemSize + SpaceX) to the left, e.g. index 2 rests at x = −888.4.
        /// </summary>
        private void RefreshRouteView(ModelCollection<RouteItemViewModel> routes)
        {
            _routes = routes;

            _routeItemList.Reset();
            _itemPosList.Clear();
            if (_routes != null)
            {
                for (var i = 0; i < _routes.Count; i++)
                {
                    // The last route flagged IsChoose wins; with none flagged the previous index
                    // stays while it is still in range.
                    if (_routes[i].IsChoose) _curIntervalIndex = i;
                    _routeItemList.RefreshData(i, _routes[i],
                        (index, data, obj) =>
                        {
                            var item = obj.GetComponent<RouteItemView>();
                            item.SetData(data);
                            // Items with a RouteId of 0 or below get their data but no click
                            // handler.
                            if (data.RouteId <= 0) {
                                return;
                            }
                            item.OnCilck = () =>
                            {
                                // A tap first settles the list on the current index, then chooses
                                // the tapped item when that tween ends.
                                _itemListRectTransform.DOAnchorPos(_itemPosList[_curIntervalIndex], RectMove)
                                    .onComplete = () => { ChooseRouteItem(index); };
                            };
                        }, true);
                    _itemPosList.Add(Vector2.left * i * (ItemSize + SpaceX));
                }

                // E.g. 3 routes give 3 × 426 + 2 × 18.2 = 1314.4 units.
                var totalLength = ItemSize * _routes.Count + SpaceX * (_routes.Count - 1);
                _dragRight = _mainCanvasSize.x - totalLength;

                //init position
                if (_curIntervalIndex >= _itemPosList.Count) _curIntervalIndex = 0;
                // A zero-duration jump puts the first view on the chosen route, and recording it
                // as last keeps ChooseRouteItem from publishing it again.
                if (_isInit && _itemPosList.Count > 0)
                {
                    _isInit = false;
                    _itemListRectTransform.DOAnchorPos(_itemPosList[_curIntervalIndex], 0);
                    _lastIntervalIndex = _curIntervalIndex;
                }
            }
        }

        #endregion


        #region Button

        private void CalculateIntervalIndex()
        {
            // Divides the leftward offset by the item pitch and adds 0.6 before truncating, e.g. x
            // = −600 gives 600 / 444.2 + 0.6 ≈ 1.95, so index 1.
            _curIntervalIndex = (int) (-_itemListRectTransform.anchoredPosition.x / (ItemSize + SpaceX) +
                                       0.6);
            // Caps the index at Count − 2; with one route that is −1, which the next line raises
            // to 0.
            _curIntervalIndex = _curIntervalIndex >= _routes.Count - 1 ? _routes.Count - 2 : _curIntervalIndex;
            _curIntervalIndex = _curIntervalIndex < 0 ? 0 : _curIntervalIndex;
        }

        public void OnDrag(Gesture gesture)
        {
            CalculateIntervalIndex();

            var pos = _itemListRectTransform.anchoredPosition;
            // The index above is taken from the position before this clamp keeps it between
            // _dragRight and DragLeft.
            pos.x = Mathf.Clamp(pos.x, _dragRight, DragLeft);
            _itemListRectTransform.anchoredPosition = pos;
        }

        public void OnDragEnd(Gesture gesture)
        {
            // Releases less than 5 units from the start position are ignored.
            if (Vector3.Distance(gesture.startPosition, gesture.position) < 5) return;
            ChooseRouteItem(_curIntervalIndex);
        }

        private void ChooseRouteItem(int index)
        {
            // An index outside the recorded offsets is ignored and the list does not move.
            if (_itemPosList != null && _itemPosList.Count > index)
                _itemListRectTransform.DOAnchorPos(_itemPosList[index], RectMove).onComplete = () =>
                {
                    // Choosing the current route again only re-centres it, with no sound and no
                    // event.
                    if (_lastIntervalIndex == index) return;
                    AudioManager.Instance.PlayAudio("click");
                    this.Publish(new SetMainRouteEvent { RouteId = _routes[index].RouteId });
                    _lastIntervalIndex = index;
                };
        }


        #endregion
    }
}
