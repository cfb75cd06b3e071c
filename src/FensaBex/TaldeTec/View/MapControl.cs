/*
 * Runs a zoomable map screen built from up to three ground layers, whose textures, content size
 * and point markers follow the current zoom. Once the kernel has loaded, KernelLoaded resolves the
 * services, fetches the layer records into _mapDtos and runs InitUI, InitData and SetEvents in
 * that order. A zoom value from the MapPointScale component or from a tween goes through
 * OnMapScaleChange. That method picks the active layer by comparing the zoom with each layer's
 * Proportion, rescales that ground, resizes the scroll content and counter-scales the markers. UI
 * events set _placeType, a route or a target; ShowPlaces then rebuilds the markers for every layer
 * from service data and groups points that share a cluster record on that layer. Every frame,
 * Update moves the user marker by the zoom and turns it toward the compass heading.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;
using System.Threading.Tasks;
using FensaBex.Common;
using System.Collections.Generic;
using System.Linq;
using uFrame.Kernel;
using UniRx;
using TaldeTec;

namespace FensaBex.TaldeTec.View
{
    /// <summary>
    /// Layer indexes are used directly against MapGrounds, _mMapPosStateList and _mOtherPlace, and
    /// _curMapLevel ranges over _mapDtos. The layer records therefore must not outnumber the three
    /// ground objects, and each serialized list needs an entry for every layer. The GameObject must
    /// also carry GameObjectRef and MapPointScale components.
    /// </summary>
    public class MapControl : uFrameComponent
    {
        /// <summary>
        /// One marker container per layer, indexed by map level; each builder calls ResetDestroy on
        /// it and refreshes it with the grouped items for that level.
        /// </summary>
        [SerializeField]
        private List<ItemList> _mMapPosStateList;
        /// <summary>
        /// Per-layer containers whose direct children are rescaled together with the markers in
        /// MapPointsScale.
        /// </summary>
        [SerializeField]
        private List<GameObject> _mOtherPlace;

        /// <summary>
        /// Route overlays switched on and off as a group by SetActivePath and SetHidePath; null
        /// entries are skipped.
        /// </summary>
        [SerializeField]
        public List<ItemRouteList> _mRouteList;

        /// <summary>
        /// Lookup of named child objects, assigned in KernelLoaded before InitUI reads it.
        /// </summary>
        protected GameObjectRef Refs;
        /// <summary>
        /// Scroll content; its anchoredPosition is the negated view offset, and SetMapContentWh
        /// sizes it to the active layer.
        /// </summary>
        protected RectTransform MapContent;
        /// <summary>
        /// Kept the same size as MapContent by SetMapContentWh.
        /// </summary>
        protected BoxCollider MapContentBox;
        /// <summary>
        /// Sweep graphic shown by LookForAr and hidden by OnTimer after the tenth tick.
        /// </summary>
        protected GameObject Radar;
        /// <summary>
        /// Ground objects in level order; after OnMapScaleChange, only the one at _curMapLevel is
        /// active.
        /// </summary>
        protected List<GameObject> MapGrounds;
        protected List<GameObject> MapCenters;
        /// <summary>
        /// Player marker; UpdateUserPos places it every frame and UpdateUserPosOrientation turns
        /// it.
        /// </summary>
        protected RectTransform UserLocation;

        /// <summary>
        /// Popup for a selected point; its Scale is kept in step with the zoom by OnMapScaleChange
        /// and the Open*Item methods.
        /// </summary>
        protected InstructionPop InstructionPop;
        protected GameObject MapScrollRect;

        /// <summary>
        /// Instance created in InitUI; IsFull is set whenever _curScale is exactly 1.
        /// </summary>
        protected MapWeatherEffect MapWeatherEffect;

        /// <summary>
        /// All six services are resolved from the uFrame container in KernelLoaded and are null
        /// before that.
        /// </summary>
        protected MapInfoService MapInfoService { get; set; }
        protected RouteService RouteService { get; set; }
        protected PlaceService PlaceService { get; set; }
        protected MapService MapService { get; set; }
        protected LBSService LbsService { get; set; }
        protected PublicPlaceService PublicPlaceService { get; set; }

        /// <summary>
        /// Heading target sampled at most every 0.2 s; each frame tweens the marker toward it.
        /// </summary>
        Vector3 _lastTargetAngle;
        /// <summary>
        /// Countdown in seconds until the next compass sample.
        /// </summary>
        float _mUpdateCompassTimer;
        /// <summary>
        /// Compared with layer Proportion values in OnMapScaleChange and multiplied into user and
        /// content positions; MapPointScaleInit starts it at 1 / layer 0's Proportion.
        /// </summary>
        float _curScale = 1.0f; // 1 代表不缩放

        /// <summary>
        /// Gesture component that raises the scale and double-click callbacks and holds CurScale,
        /// MinScale and MaxScale.
        /// </summary>
        MapPointScale _mapPointScale;

        Sequence _mScoreSequence;

        /// <summary>
        /// -1 when no route is chosen; ClickSelectPath sets it, and it is passed to explore
        /// markers, ExploreGui and the completion lookup.
        /// </summary>
        int _selectRouteId = -1;
        /// <summary>
        /// Explore id from the last OnStayExploreChanged call, -1 for none; handed to each
        /// ExploreItem marker.
        /// </summary>
        int _selectExploreId = -1;

        #region init

       
        /// <summary>
        /// Reads named children from Refs, so it must run after KernelLoaded assigns Refs. It must
        /// also run before InitData, which uses MapGrounds, _mapPointScale and MapScrollRect.
        /// </summary>
        void InitUI()
        {
            // List order defines level numbering: index 0 is the layer whose Proportion is
            // _mapDtos[0].
            MapGrounds = new List<GameObject>() { Refs["mapGround1"], Refs["mapGround2"], Refs["mapGround3"] };
            MapCenters = new List<GameObject>() {
                Refs["mapGround1"].transform.Find("Center").gameObject,
                Refs["mapGround2"].transform.Find("Center").gameObject,
                Refs["mapGround3"].transform.Find("Center").gameObject ,
          };

            InstructionPop = Refs["instructionPop"].GetComponent<InstructionPop>();

            UserLocation = Refs["userLocation"].GetComponent<RectTransform>();
            Radar = Refs["radar"];
            MapContent = Refs["mapContent"].GetComponent<RectTransform>();
            MapContentBox = MapContent.transform.GetComponent<BoxCollider>();
            MapScrollRect = Refs["mapScrollRect"].gameObject;
            // Each pan recomputes the visible rectangle so the active layer's loader can refresh
            // its texture for the new view.
            MapScrollRect.GetComponent<ScrollRect>().onValueChanged.AddListener(OnMapScrollRectValueChange);
            _mapPointScale = transform.GetComponent<MapPointScale>();

            // Parented with worldPositionStays false, so the instance takes MapContent's local
            // layout. SetAsLastSibling places it after the grounds in draw order.
            MapWeatherEffect = Instantiate(Refs["MapWeatherEffect"]).GetComponent<MapWeatherEffect>();
            MapWeatherEffect.transform.SetParent(MapContent, false);
            MapWeatherEffect.transform.SetAsLastSibling();
        }

        /// <summary>
        /// Rebuilds zoom, textures and route state for the current _mapDtos. As an async void, it
        /// returns to its caller at the RouteInit await, so the caller's later steps run before the
        /// route is fetched and the markers are shown.
        /// </summary>
        async void InitData()
        {
            // Level is reset here without touching ground visibility; the next OnMapScaleChange
            // call decides which ground is active.
            _curMapLevel = 0;

            MapPointScaleInit();
            MapScaleInit();
            MapTextureInit();
            // Awaited so the main route is stored and the refresh events are published before
            // ShowPlaces starts a rebuild.
            await RouteInit();
            // Forces explore mode so ShowPlaces builds explore markers after every
            // (re)initialisation.
            _placeType = PlaceType.Find;
            ShowPlaces();
        }

        /// <summary>
        /// Sets the starting zoom on this component, the gesture component and MapService together,
        /// so all three agree before any scale event arrives.
        /// </summary>
        void MapPointScaleInit()
        {
            var mapService = MapService;

            // Example: a layer 0 Proportion of 0.5 gives a starting zoom of 2.
            _curScale = 1f / _mapDtos[0].Proportion;
            float _scale = _curScale;
            _mapPointScale.CurScale = _scale;
            mapService.curScale = _scale;

            // At level 0 with zoom 2, each marker gets localScale 1/2 * 1 = 0.5.
            MapPointsScale(_curMapLevel);

            // Scales the scroll view uniformly by the screen factor from ScreenUtils.
            MapScrollRect.transform.localScale = ScreenUtils.screenLocalScale * Vector3.one;
        }

        /// <summary>
        /// When there is no main route, returns before publishing anything and leaves the stored
        /// _routeDto as it was.
        /// </summary>
        async Task RouteInit()
        {
            var _routeDto = await RouteService.GetMainRoute();

            if (_routeDto != null)
            {
                // Subscribed only when a main route exists, and removed in OnDestroy. Any earlier
                // subscription is removed first so a repeat call keeps a single handler.
                MapService.OnStayExploreChanged -= OnStayExploreChanged;
                MapService.OnStayExploreChanged += OnStayExploreChanged;
                this._routeDto = _routeDto;
            }
            else
            {
                return;
            }

            // Published only after _routeDto is stored, so list views refresh against the current
            // main route.
            Publish(new RefreshRouteListEvent());
            Publish(new RefreshPlaceListEvent());
            Publish(new ResetMainRouteNameEvent());
            Publish(new RefreshExploreListEvent());
           
        }

        /// <summary>
        /// Gives every ground the same initial scale, 1 / layer 0's Proportion, which matches the
        /// starting zoom. Ground i receives a texture only when a layer record exists at index i.
        /// </summary>
        void MapTextureInit()
        {
            for (int i = 0; i < MapGrounds.Count; i++)
            {
                MapGrounds[i].transform.localScale = Vector3.one / _mapDtos[0].Proportion;

                var mapTextureLoad = MapGrounds[i].GetComponent<MapTextureLoad>();
                mapTextureLoad.UnLoadAsset();
                if (mapTextureLoad != null && _mapDtos.Count > i)
                {
                    // Area 1 loads a separate texture per layer, named by its one-based layer
                    // number. Any other area uses its first texture on every layer, with each
                    // layer's own record passed to SetData.
                    if (SettingService.Instance.MainAreaId == 1)
                    {
                        mapTextureLoad.resName = string.Format("Map_{0}_{1}", SettingService.Instance.MainAreaId, i + 1);
                    }
                    else
                    {
                        mapTextureLoad.resName = string.Format("Map_{0}_{1}", SettingService.Instance.MainAreaId, 1);
                    }
                    mapTextureLoad.SetData(_mapDtos[i]);
                    mapTextureLoad.LoadTexture();
                }
            }
        }

        /// <summary>
        /// Resets the gesture component and sets its zoom limits. Handlers are attached only when
        /// none are present, so repeated InitData calls from RefreMapEvent do not stack duplicates.
        /// </summary>
        void MapScaleInit()
        {
            _mapPointScale.ResetData();
            // The null check on the scale-change delegate also decides the scale-down handler;
            // OnDestroy removes both under the same condition.
            if (_mapPointScale.onMapScaleChange == null)
            {

                _mapPointScale.onMapScaleChange += OnMapScaleChange;
                _mapPointScale.onMapScaleDown += OnMapScaleDown;
            }

            if (_mapPointScale.onDoubleClickMap == null)
            {
                _mapPointScale.onDoubleClickMap += OnDoubleClickMap;
            }

            // Min scale is layer 0 at native size, the same relative base as MaxScale and
            // DeltaProportion, so the map cannot zoom out past it.
            _mapPointScale.MinScale = DeltaProportion(0);

            // Max zoom is the last layer's proportion relative to layer 0. Example: proportions
            // 0.25, 0.5 and 1 give a range of 1 to 4. This assumes _mapDtos is ordered by rising
            // Proportion.
            _mapPointScale.MaxScale = _mapDtos[_mapDtos.Count - 1].Proportion / _mapDtos[0].Proportion;
        }

        /// <summary>
        /// Every subscription is tied to this component's lifetime through DisposeWith.
        /// </summary>
        void SetEvents()
        {
            this.OnEvent<SwitchTopEvent>().Subscribe(p =>
            {
                SwitchTop(p);
            }).DisposeWith(this);

            this.OnEvent<ClickMainpageBtnEvent>().Subscribe(OnClickMainpageBtn).DisposeWith(this);
            this.OnEvent<ClickPlaceEvent>().Subscribe(ClickPlaceEvent).DisposeWith(this);
            this.OnEvent<ClickPublicPlaceEvent>().Subscribe(ClickPublicPlaceEvent).DisposeWith(this);
            this.OnEvent<ClickExploreItemEvent>().Subscribe(ClickExploreItemEvent).DisposeWith(this);
            this.OnEvent<LoginEvent>().Subscribe(p => { ShowPlaces(); }).DisposeWith(this);
            // RefreMapEvent returns at its first await, so the callback is stored before the
            // reload finishes. FindPointInfo invokes it once at the end of a full build and then
            // clears it.
            this.OnEvent<RefreMapAreaEvent>().Subscribe(p => {
                RefreMapEvent();
                _refrehMapCallback = p.Callback;
            }).DisposeWith(this);

            this.OnEvent<ClickSelectPathEvent>().Subscribe(p =>
            {
                ClickSelectPath(p);
            }).DisposeWith(this);
            this.OnEvent<RreshMapPointInfoEvent_Receive>().Subscribe(p =>
            {
                ShowPlaces();
            }).DisposeWith(this);
			
			//只显示地点
            this.OnEvent<MapOnlyEvent_Send>().Subscribe(MapOnlyEvent).DisposeWith(this);
            // Open switches to places with clicks disabled, and close restores the saved mode; see
            // ShowOnlyPlaces.
            this.OnEvent<MapOnlyPlaceEvent_Send>().Subscribe(ShowOnlyPlaces).DisposeWith(this);
        }

        /// <summary>
        /// Reloads the layer records and reruns InitData, then reapplies the gesture component's
        /// current scale so level, ground visibility and content size match the new data. A null
        /// result leaves _mapDtos null; UpdateUserPos and OnChangeScaleSlerp then do nothing, and
        /// OnMapScaleChange fetches again.
        /// </summary>
        async void RefreMapEvent()
        {
            _mapDtos = await MapInfoService.GetMapInfos();
            if (_mapDtos == null)
            {
                return;
            }

            InitData();
            OnMapScaleChange(_mapPointScale.CurScale);
            OnMapScaleSwitchLevel();
            SetMapDeltaValue();
        }
        /// <summary>
        /// Selecting a route switches to explore mode so the rebuild uses the new _selectRouteId.
        /// </summary>
        void ClickSelectPath(ClickSelectPathEvent p)
        {
            _placeType = PlaceType.Find;
            _selectRouteId = p.RouteId;
            ShowPlaces();
        }

        void SwitchTop(SwitchTopEvent p)
        {
            // The event's topPlane value is cast straight to PlaceType, so its numbering must
            // match the enum.
            _placeType = (PlaceType)p.topPlane;

            OnCloseInstruction();
            ShowPlaces();
        }

        void OnClickMainpageBtn(ClickMainpageBtnEvent data)
        {
            switch (data.MainType)
            {
                case MainBtnType.ClickLocalize:
                    MoveToSelfLoc();
                    break;
                case MainBtnType.PressLocalize:
                    break;
                case MainBtnType.ClickVirtualLoc:
                    // The view offset is -anchoredPosition divided by the zoom, in unscaled map
                    // units. Example: anchoredPosition (-200, 100) at zoom 2 gives (100, -50).
                    // That point is converted to coordinates, and its difference from the device's
                    // (longitude, latitude) is stored as LbsService.Offset.
                    var pos = -MapContent.anchoredPosition / _curScale;
                    Vector2 Loaction = UnityMapPosService.Instance.GetLatitudeAndLongitude(0, pos);
                    var LocationReal = new Vector2(Input.location.lastData.longitude, Input.location.lastData.latitude);
                    LbsService.Offset = Loaction - LocationReal;
                    break;
                case MainBtnType.ClickAround:
                    _placeType = PlaceType.Find;
                    ShowPlaces();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Picks the layer at which the place shows on its own, then zooms and pans there. Layers 1
        /// to 3 are candidates, and every layer where one of the place's clusters groups it is
        /// removed. The current level is kept if its layer is still a candidate; otherwise the
        /// first remaining one is used.
        /// </summary>
        async void ClickPlaceEvent(ClickPlaceEvent data)
        {
            var placeDto = await PlaceService.GetPlacesById(data.PlaceId);
            // Both lookups finish before the null check, so the cluster list is fetched even for
            // an unknown place id.
            var placeTogetherDto = await PlaceService.GetPlaceTogethers();
            if (placeDto !=null)
            {
                int _mapLevel = 0;
                List<int> _targetList = new List<int>() {  1, 2, 3 };
                if (!string.IsNullOrEmpty(placeDto.Together) && placeTogetherDto != null)
                {

                    // Together is a comma-separated list of cluster ids; int.Parse throws on any
                    // entry that is not a number.
                    List<int> _targetTogether = new List<int>(Array.ConvertAll(placeDto.Together.Split(','), int.Parse));
                    for (int i = 0; i < placeTogetherDto.Count; i++)
                    {
                        if (_targetTogether.Contains(placeTogetherDto[i].Id))
                        {
                            _targetList.Remove(placeTogetherDto[i].Layer);
                        }
                    }
                }

                // Layer numbers are one-based and map levels zero-based. Example: clusters at
                // layers 1 and 2 leave {3}; at level 0, layer 1 is missing, so the target level
                // becomes 3 - 1 = 2.
                if (_targetList.Contains(_curMapLevel + 1))
                {
                    _mapLevel = _curMapLevel;
                }
                else
                {
                    _mapLevel = _targetList[0] - 1;
                }
                OnChangeScaleSlerp(_mapLevel, placeDto.PosInUnityMapUI, PlaceType.Place, placeDto); 
            }

        }

        /// <summary>
        /// Public places are not grouped into clusters, so the zoom stays at the current level and
        /// only the view moves.
        /// </summary>
        async void ClickPublicPlaceEvent(ClickPublicPlaceEvent data)
        {
            var publicPlaceDto = await PublicPlaceService.GetPublicPlacesById(data.PublicPlaceId);
            if (publicPlaceDto != null)
            {
                OnChangeScaleSlerp(_curMapLevel, publicPlaceDto.PosInUnityMapUI, PlaceType.Tenancy, publicPlaceDto);
            }
        }

        /// <summary>
        /// Same layer choice as ClickPlaceEvent, but it uses route explore clusters and looks the
        /// explore up in MapService.mExploreDto. FindPointInfo fills that list, so only explores
        /// from the last explore build can be found.
        /// </summary>
        async void ClickExploreItemEvent(ClickExploreItemEvent data)
        {
            ExploreDto exploreDto = MapService.mExploreDto.Where(x => x.Id == data.ExploreId).FirstOrDefault();
            var routeExploreTogether = await RouteService.GetRouteExploreTogether();

            if (exploreDto != null)
            {
                int _mapLevel = 0;
                List<int> _targetList = new List<int>() { 1, 2, 3 };
                if (!string.IsNullOrEmpty(exploreDto.Together) && routeExploreTogether != null)
                {

                    List<int> _targetTogether = new List<int>(Array.ConvertAll(exploreDto.Together.Split(','), int.Parse));
                    for (int i = 0; i < routeExploreTogether.Count; i++)
                    {
                        if (_targetTogether.Contains(routeExploreTogether[i].Id))
                        {
                            _targetList.Remove(routeExploreTogether[i].Layer);
                        }
                    }
                }

                if (_targetList.Contains(_curMapLevel + 1))
                {
                    _mapLevel = _curMapLevel;
                }
                else
                {
                    _mapLevel = _targetList[0] - 1;
                }
                OnChangeScaleSlerp(_mapLevel, exploreDto.PosInUnityMapUI, PlaceType.Find, exploreDto);
            }
        }

        /// <summary>
        /// With Open set, Type 1 shows a single explore point and Type 2 a single place, each
        /// centred and opened in the popup; other types do nothing. Closing rebuilds the markers
        /// for the current mode.
        /// </summary>
        async void MapOnlyEvent(MapOnlyEvent_Send data)
        {
            if (data.Open)
            {
                if (data.Type == 1)
                {
                    var exploreDto = await RouteService.GetExploreById(data.TypeId);
                    // Completion is fetched for the selected route only when the user is logged
                    // in; otherwise the dto's own flag stays as returned.
                    if (global::TaldeTec.UserService.Instance.IsLogin())
                    {
                        exploreDto.isComplete = await RouteService.GetRouteExploreComplete(_selectRouteId, data.TypeId);
                    }
                    // Passing the dto builds markers from that one point, with no cluster fetch
                    // and no mode check in FindPointInfo.
                    FindPointInfo(exploreDto, false, null);
                    OnChangeScaleSlerp(_curMapLevel, exploreDto.PosInUnityMapUI, PlaceType.Find, exploreDto);
                    return;
                }

                if (data.Type == 2)
                {
                    var palceDto = await PlaceService.GetPlacesById(data.TypeId);
                    PlacePointInfo(palceDto, false, null);
                    OnChangeScaleSlerp(_curMapLevel, palceDto.PosInUnityMapUI, PlaceType.Place, palceDto);
                    return;
                }
            }
            else
            {
                ShowPlaces();
            }
           
        }

        #endregion
        /// <summary>
        /// Resolves services and Refs, then awaits the layer records. If they are null, the UI is
        /// never initialised and no events are subscribed. pointItems is created before InitData
        /// because the marker builders write into it.
        /// </summary>
        public override async void KernelLoaded()
        {
            base.KernelLoaded();
            MapInfoService = uFrameKernel.Container.Resolve<MapInfoService>();
            RouteService = uFrameKernel.Container.Resolve<RouteService>();
            PlaceService = uFrameKernel.Container.Resolve<PlaceService>();
            LbsService = uFrameKernel.Container.Resolve<LBSService>();
            MapService = uFrameKernel.Container.Resolve<MapService>();
            PublicPlaceService = uFrameKernel.Container.Resolve<PublicPlaceService>();
            Refs = GetComponent<GameObjectRef>();

            _mapDtos = await MapInfoService.GetMapInfos();

            if (_mapDtos == null) { return; }
            this.pointItems = new Dictionary<int, PointItems>();

            InitUI();
            InitData();
            SetEvents();
            // Sizes the content for level 0 after InitData's synchronous part has scaled the
            // grounds.
            OnMapScaleSwitchLevel();
            SetMapDeltaValue();
        }
        /// <summary>
        /// Removes the handlers added in MapScaleInit and RouteInit and gives any borrowed radar
        /// timer back to TimerService.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (_mapPointScale.onMapScaleChange != null)
            {
                _mapPointScale.onMapScaleChange -= OnMapScaleChange;
                _mapPointScale.onMapScaleDown -= OnMapScaleDown;
            }

            if (_mapPointScale.onDoubleClickMap != null)
            {
                _mapPointScale.onDoubleClickMap -= OnDoubleClickMap;
            }

            if (MapService != null)
            {
                MapService.OnStayExploreChanged -= OnStayExploreChanged;
            }

            if (_timer != null)
            {
                TimerService.Instance.ReturnTimer(_timer);
            }
        }

        #region updateUserLocation

        void Update()
        {

            // Position is updated before orientation each frame; the two are independent.
            UpdateUserPos();
            UpdateUserPosOrientation();
        }


        /// <summary>
        /// Centres the view on the user marker's current anchored position.
        /// </summary>
        public void MoveToSelfLoc()
        {
            Vector2 mapPos = UserLocation.anchoredPosition;
            MoveToSelfByDto(mapPos);
        }
        #endregion

       
        #region 雷达搜索点
        /// <summary>
        /// Returns any running timer first, so only one sweep runs, then resets the radar rotation
        /// and starts a timer with a 0.6 s interval.
        /// </summary>
        public void LookForAr()
        {
            if (_timer != null)
            {
                TimerService.Instance.ReturnTimer(_timer);
                _timer = null;
            }
            Radar.SetActive(true);
            Radar.transform.localRotation = Quaternion.identity;
            _timer = TimerService.Instance.BorrowTimer(0.6f, 0);
            _timer.onTimer += OnTimer;
            _timer.Play();
        }
        /// <summary>
        /// Each tick swings the radar to -180 degrees over 0.3 s and back over 0.3 s, filling the
        /// 0.6 s interval. When the timer's count reaches 10, the timer is returned and the radar
        /// hidden.
        /// </summary>
        void OnTimer()
        {
            if (Radar.activeSelf)
            {
                Radar.transform.DOLocalRotate(new Vector3(0, 0, -180), 0.3f).OnComplete(() =>
                {
                    Radar.transform.DOLocalRotate(new Vector3(0, 0, 0), 0.3f);
                });
            }
            if (_timer.count == 10)
            {
                if (_timer != null)
                {
                    TimerService.Instance.ReturnTimer(_timer);
                    _timer = null;
                }
                Radar.SetActive(false);
            }
        }
        #endregion

        /// <summary>
        /// 全局-特定点
        /// </summary>
        /// <param name="nextMapLevel"></param>
        /// <param name="loc"></param>
        public void MoveToPlaceByDto(int nextMapLevel, string loc)
        {
            // Centres the view on an "x,y" point, clamped so the content edge stays inside the
            // view. Each axis may scroll by half of (content size - fixed view size). Example:
            // width 1750 with ground scale 1 allows ±500, so x 400 stays 400 and x -700 becomes
            // -500.
            Vector2 anchoredPosition = Vector2.zero;
            Vector2? placePos = loc.ToVector2();
            float contentWidth = 0f;
            float contentHeight = 0f;
            float scalex = 0f;
            float scaley = 0f;
            // Content range is taken from the target level's ground scale and pixel size.
            GetContentRange(nextMapLevel, out contentWidth, out contentHeight, out scalex, out scaley);

            if ((contentWidth - 750f) / 2 > Mathf.Abs(placePos.Value.x) * scalex)
            {
                anchoredPosition.x = placePos.Value.x * scalex;
            }
            else
            {
                anchoredPosition.x = (contentWidth - 750f) / 2;
                anchoredPosition.x = anchoredPosition.x * (placePos.Value.x > 0 ? 1 : -1);
            }

            // Vertically, content no taller than the fixed height is not scrolled at all and is
            // centred at 0.
            if ((contentHeight - 1334f) / 2 > Mathf.Abs(placePos.Value.y) * scaley)
            {
                anchoredPosition.y = placePos.Value.y * scaley;
            }
            else if (contentHeight > 1334f)
            {
                anchoredPosition.y = (contentHeight - 1334f) / 2;
                anchoredPosition.y = anchoredPosition.y * (placePos.Value.y > 0 ? 1 : -1);
            }
            else
            {
                anchoredPosition.y = 0;
            }

            if (nextMapLevel == -1)
            {
                // The offset is negated because moving the content left brings points on the right
                // into view.
                MapContent.DOAnchorPos(-anchoredPosition, 0.5f);
            }
            else
            {
                MapContent.DOAnchorPos(-anchoredPosition, 0.5f);
            }
        }

        /// <summary>
        /// Content size is the layer's pixel size times its ground's current localScale. Example:
        /// PixelWidth 2000 at scale 0.5 gives width 1000.
        /// </summary>
        private void GetContentRange(int lvl, out float contentWidth, out float contentHeight, out float scalex, out float scaley)
        {
            scalex = MapGrounds[lvl].transform.localScale.x;
            scaley = MapGrounds[lvl].transform.localScale.y;
            contentWidth = _mapDtos[lvl].PixelWidth * scalex;
            contentHeight = _mapDtos[lvl].PixelHeight * scaley;
        }
        /// <summary>
        /// Same clamping as MoveToPlaceByDto, but against MapContent's current sizeDelta and with
        /// the position used unscaled.
        /// </summary>
        public void MoveToSelfByDto(Vector2 loc)
        {
            Vector2 anchoredPosition = Vector2.zero;
            Vector2 selfPos = loc;

            if ((MapContent.sizeDelta.x - 750f) / 2 > Mathf.Abs(selfPos.x))
            {
                anchoredPosition.x = selfPos.x;
            }
            else
            {
                anchoredPosition.x = (MapContent.sizeDelta.x - 750f) / 2;
                anchoredPosition.x = anchoredPosition.x * (selfPos.x > 0 ? 1 : -1);
            }

            if ((MapContent.sizeDelta.y - 1334f) / 2 > Mathf.Abs(selfPos.y))
            {
                anchoredPosition.y = selfPos.y;
            }
            else
            {
                anchoredPosition.y = (MapContent.sizeDelta.y - 1334f) / 2;
                anchoredPosition.y = anchoredPosition.y * (selfPos.y > 0 ? 1 : -1);
            }

            MapContent.DOAnchorPos(-anchoredPosition, 0.5f);
        }
        #region 放大还是缩小地图
        /// <summary>
        /// Tweens from the applied zoom to the gesture component's CurScale over 0.5 s. Each step
        /// calls OnMapScaleChange, so layer switches happen during the tween.
        /// </summary>
        void OnDoubleClickMap()
        {
            DOTween.To(OnMapScaleChange, _curScale, _mapPointScale.CurScale, 0.5f);
        }
        /// <summary>
        /// The target zoom is the current zoom when the level does not change; otherwise it is that
        /// level's proportion relative to layer 0. Example: proportions 0.25, 0.5 and 1, going to
        /// level 2, give a zoom of 4. A target above MaxScale aborts without moving.
        /// </summary>
        public void OnChangeScaleSlerp(int nextMapLevel, string loc, PlaceType placetpye, params System.Object[] data)
        {

            if (_mapDtos == null)
                return;
            float scale = 1;
            Vector2? target = loc.ToVector2();
            // Scales the point to the target level's relative size before MoveToPlaceByDto applies
            // that ground's localScale.
            var tempPos = string.Format("{0},{1}", target.Value.x * DeltaProportion(nextMapLevel), target.Value.y * DeltaProportion(nextMapLevel));
            if (nextMapLevel == _curMapLevel)
            {
                scale = _curScale;
            }
            else
            {
                scale = DeltaProportion(nextMapLevel);
            }
            if (scale > _mapPointScale.MaxScale)
            {
                return;
            }

            // Zoom tweens over 0.5 s while the pan below starts at the same moment. The popup
            // opens only when the zoom tween completes, chosen by placetpye: explore points use
            // data[0] and, when given, data[1] as their cluster item.
            DOTween.To(OnMapScaleChange, _curScale, scale, 0.5f).onComplete =
                () =>
                {
                    if (data == null)
                        return;
                    if (placetpye == PlaceType.Find)
                    {
                        if (data.Length <= 1)
                            OpenExploreItem(data[0] as ExploreDto);
                        else
                            OpenExploreItem(data[0] as ExploreDto, data[1] as ExploreItem);
                    }
                    if (placetpye == PlaceType.Place)
                    {
                        OpenPlaceItem(data[0] as PlaceDto);
                    }
                    if (placetpye == PlaceType.Tenancy || placetpye == PlaceType.Toilet || placetpye == PlaceType.Traffic || placetpye == PlaceType.Photo || placetpye == PlaceType.Online)
                    {
                        OpenPublicPlaceItem(data[0] as PublicPlaceDto);
                    }

                };

            MoveToPlaceByDto(nextMapLevel, tempPos);
            // The gesture component takes the target zoom now, so later gestures start from it
            // rather than from the value partway through the tween.
            _mapPointScale.CurScale = scale;

        }
        #endregion

        #region 找到新地点
        /// <summary>
        /// Reacts to the user leaving or reaching an explore point. While any of the four explore
        /// screens is open, the change is ignored and _selectExploreId is not updated. Arrival
        /// closes the popup, vibrates, plays the tip sound and opens ExploreGui with the route and
        /// explore ids; -1 closes it.
        /// </summary>
        private void OnStayExploreChanged(int leave, int stay)
        {
            if (GetGuiOpen("ExploreTapGui") || GetGuiOpen("ExploreQuestionGui") || GetGuiOpen("ExploreARGui") || GetGuiOpen("FigureGui"))
            {
                return;
            }

            _selectExploreId = stay;
            Debug.Log(leave + "|" + stay);
            if (stay != -1)
            {
                OnCloseInstruction();
                ShakeHelp.Instance.Shake();
                var ah = transform.GetComponent<AudioHelper>();
                if (ah == null)
                {
                    // The audio component is added on first use and reused afterwards.
                    ah = gameObject.AddComponent<AudioHelper>();
                }
                ah.PlayAudio("arrive_tip");
                GuiManager.Instance.Open<ExploreGui>(new object[] { _selectRouteId, stay });
            }
            else
            {
                GuiManager.Instance.Close("ExploreGui");
            }
            // Rebuilt so explore markers receive the new _selectExploreId.
            ShowPlaces();
        }

        /// <summary>
        /// True only when GetGui returns a value and it reports IsOpened; the second lookup runs
        /// only if the first one passed.
        /// </summary>
        private bool GetGuiOpen(string name)
        {
            bool result = GuiManager.Instance.GetGui(name)
                    && GuiManager.Instance.GetGui(name).IsOpened;
            return result;
        }
        #endregion

        #region 显示不同层级的信息

        /// <summary>
        /// Visible region in content coordinates, shared by the scroll and scale handlers and
        /// rewritten before each use.
        /// </summary>
        Rect rect = Rect.zero;
        /// <summary>
        /// The rect origin is the negated content offset, and its size is the viewport's. Example:
        /// anchoredPosition (-300, 120) gives origin (300, -120). Only active grounds refresh their
        /// textures.
        /// </summary>
        void OnMapScrollRectValueChange(Vector2 vector2)
        {
         
            rect.x = -MapContent.anchoredPosition.x;
            rect.y = -MapContent.anchoredPosition.y;
            rect.width = MapScrollRect.GetComponent<RectTransform>().rect.width;
            rect.height = MapScrollRect.GetComponent<RectTransform>().rect.height;
            
            for (int i = 0; i < MapGrounds.Count; i++)
            {
                if (MapGrounds[i].activeSelf)
                {
                    var loader = MapGrounds[i].GetComponent<MapTextureLoad>();
                    if (loader != null)
                    {
                        loader.RefleshTexture(MapGrounds[i].transform.localScale.x, rect);
                    }
                }
            }
        }
       

        void SetMapDeltaValue()
        {
            for (int i = 0; i < MapGrounds.Count; i++)
            {
                MapGrounds[i].transform.localPosition = MapGrounds[i].transform.localPosition;

            }
        }

        /// <summary>
        /// The collider is resized with the content so it covers the full scrollable area; its
        /// depth is 0.
        /// </summary>
        void SetMapContentWh(float width, float height)
        {
            MapContent.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, width);
            MapContent.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, height);
            MapContentBox.size = new Vector3(MapContent.sizeDelta.x, MapContent.sizeDelta.y);
        }

        /// <summary>
        /// Each frame kills tweens on the marker and restarts a 0.2 s rotation toward the last
        /// sampled heading. The heading is resampled when the countdown runs out, with z = 360 -
        /// magneticHeading. Example: heading 90 gives z 270.
        /// </summary>
        void UpdateUserPosOrientation()
        {

            if (UserLocation == null)
            {
                return;
            }

            UserLocation.DOKill();
            ////添加指针方向
            UserLocation.DOLocalRotate(_lastTargetAngle, 0.2f);
            if (_mUpdateCompassTimer >= 0)
            {
                _mUpdateCompassTimer -= Time.deltaTime;
            }
            else
            {
                //每力方向计数
                _mUpdateCompassTimer = 0.2f;
                Vector3 targetAngle = UserLocation.localEulerAngles;
                targetAngle.z = 360 - Input.compass.magneticHeading;
                _lastTargetAngle = targetAngle;
            }
        }

        /// <summary>
        /// MapService.UserMapPos is in unscaled map units, so multiplying by the zoom keeps the
        /// marker on its spot as the content grows.
        /// </summary>
        void UpdateUserPos()
        {
            if (UserLocation != null && _mapDtos != null)
            {
                UserLocation.localPosition = MapService.UserMapPos * _curScale;
            }
        }

        /// <summary>
        /// Applies a new zoom. The level moves by at most one step per call: up when the next
        /// layer's Proportion is &lt;= scale, down when scale is below the current layer's
        /// Proportion. Tweens call this repeatedly, so they step through levels in turn. Example:
        /// proportions 0.25, 0.5 and 1 at level 0 with scale 0.6 give level 1.
        /// </summary>
        async void OnMapScaleChange(float scale)
        {

            GameObject _target = null;

            if (_mapDtos == null)
            {
                // With no layer data, it fetches and returns without applying this scale; a later
                // call uses the fetched data.
                _mapDtos = await MapInfoService.GetMapInfos();
                return;
            }
            {
                var _targetData = _mapDtos[_curMapLevel];
                if (_curMapLevel < _mapDtos.Count - 1 && _mapDtos[_curMapLevel + 1].Proportion <= scale)
                {
                    _curMapLevel++;
                }
                else if (_curMapLevel > 0 && scale < _targetData.Proportion)
                {
                    _curMapLevel--;
                }

                _targetData = _mapDtos[_curMapLevel];
                _target = MapGrounds[_curMapLevel];

                rect.x = -MapContent.anchoredPosition.x;
                rect.y = -MapContent.anchoredPosition.y;
                rect.width = MapScrollRect.GetComponent<RectTransform>().rect.width;
                rect.height = MapScrollRect.GetComponent<RectTransform>().rect.height;
                for (int i = 0; i < MapGrounds.Count; i++)
                {
                    // SetActive is called only when the state must change, leaving exactly the
                    // target ground active.
                    if (MapGrounds[i].activeSelf != (MapGrounds[i] == _target))
                    {
                        MapGrounds[i].SetActive(MapGrounds[i] == _target);
                    }

                    if (MapGrounds[i].activeSelf)
                    {
                        var loader = MapGrounds[i].GetComponent<MapTextureLoad>();
                        if (loader != null)
                        {
                            loader.RefleshTexture(MapGrounds[i].transform.localScale.x, rect);
                        }
                    }
                }
                // Ground scale = scale × P0 / Pcur. Example: scale 0.6 with P0 0.25 and P1 0.5
                // gives 0.3 at level 1, so layers with more pixels are shrunk to the same
                // on-screen size.
                _target.transform.localScale = Vector3.one * scale * _mapDtos[0].Proportion / _mapDtos[_curMapLevel].Proportion;

                InstructionPop.Scale = scale;

                if (Mathf.Abs(scale - _curScale) > 0.000001)
                {
                    // The user marker is rescaled by the ratio of new to old zoom. This must come
                    // before _curScale is updated, because the old value is the divisor.
                    UserLocation.anchoredPosition = UserLocation.anchoredPosition / _curScale * scale;
                }
                OnMapScaleSwitchLevel();
                _curScale = scale;
                MapService.curMapLevel = _curMapLevel;
                MapService.curScale = _curScale;
                // Marker scale uses the level and zoom stored just above, so the two must be
                // updated first.
                MapPointsScale(_curMapLevel);

                MapWeatherEffect.IsFull = _curScale == 1f;
            }
        }

        /// <summary>
        /// Passes the requested scale together with the current layer's proportion relative to
        /// layer 0; at level 1 with 0.25 and 0.5, that ratio is 2.
        /// </summary>
        void OnMapScaleDown(float scale)
        {
            _mapPointScale.SlerpScale(scale, _mapDtos[_curMapLevel].Proportion / _mapDtos[0].Proportion);
        }

        /// <summary>
        /// Sizes MapContent and its collider to the current layer's pixel size times its ground
        /// scale.
        /// </summary>
        void OnMapScaleSwitchLevel()
        {
            float scalex = 0;
            float scaley = 0;
            float contentWidth = 0;
            float contentHeight = 0;
            GetContentRange(_curMapLevel, out contentWidth, out contentHeight, out scalex, out scaley);
            SetMapContentWh(contentWidth, contentHeight);
        }

        void OnMoveMapCenter()
        {
            for (int i = 0; i < MapGrounds.Count; i++)
            {
                var _mapdto = _mapDtos[i];
                float width = MapContent.anchoredPosition.x / MapGrounds[_curMapLevel].transform.localScale.x / _mapdto.PixelWidth;
                float height = MapContent.anchoredPosition.y / MapGrounds[_curMapLevel].transform.localScale.y / _mapdto.PixelHeight;

                MapGrounds[i].GetComponent<RectTransform>().pivot = new Vector2(width + 0.5f, height + 0.5f);
            }
        }

        /// <summary>
        /// Marker scale is 1 / zoom × (Pcur / P0), the exact inverse of the ground scale set in
        /// OnMapScaleChange. Example: zoom 2 at level 0 gives 0.5. Only direct children of the
        /// level's containers are rescaled.
        /// </summary>
        void MapPointsScale(int level)
        {
            float scale = 1 / _curScale * (_mapDtos[_curMapLevel].Proportion / _mapDtos[0].Proportion);
            for (int i = 0; i < _mMapPosStateList[level].transform.childCount; i++)
            {
                _mMapPosStateList[level].transform.GetChild(i).localScale = scale * Vector3.one;
            }
            for (int i = 0; i < _mOtherPlace[level].transform.childCount; i++)
            {
                _mOtherPlace[level].transform.GetChild(i).localScale = scale * Vector3.one;
            }
        }
        #endregion

        #region 收到数据后刷新地图信息

        /// <summary>
        /// Layer records in level order with rising Proportion; null until fetched or after a
        /// failed reload.
        /// </summary>
        List<MapDto> _mapDtos;
        /// <summary>
        /// Zero-based; cluster records use one-based Layer numbers, compared as level + 1.
        /// </summary>
        protected int _curMapLevel = 0;
        /// <summary>
        /// Borrowed from TimerService in LookForAr and returned in OnTimer, in OnDestroy or before
        /// a new sweep.
        /// </summary>
        FensaBex.Common.Timer _timer;

        /// <summary>
        /// The category that ShowPlaces builds. The async builders check it after their awaits and
        /// drop stale results if it has changed.
        /// </summary>
        PlaceType _placeType;
        /// <summary>
        /// Level currently being built. The marker callbacks read it during UpdateItem, so it must
        /// be set before each level's refresh.
        /// </summary>
        int _placeLevel;
        GameObject _exploreEffect;
        private RouteDto _routeDto;
        /// <summary>
        /// Set by RefreMapAreaEvent and cleared after its single invocation in FindPointInfo.
        /// </summary>
        private Action _refrehMapCallback;
        private void OnCloseInstruction()
        {
            if (InstructionPop.gameObject.activeSelf)
            {
                InstructionPop.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Matches by reference, which works because items and cluster records come from the same
        /// list during one build.
        /// </summary>
        PlaceItem GetPlaceItem(List<PlaceItem> placeItems, PlaceTogetherDto placeTogetherDto)
        {
            for (int i = 0; i < placeItems.Count; i++)
            {
                if (placeItems[i].placeTogetherDto == placeTogetherDto)
                {
                    return placeItems[i];
                }
            }
            return null;
        }

        ExploreItem GetExploreItem(List<ExploreItem> exploreItems, RouteExploreTogetherDto RouteExploreTogetherDto)
        {
            for (int i = 0; i < exploreItems.Count; i++)
            {
                if (exploreItems[i].exploreTogetherDto == RouteExploreTogetherDto)
                {
                    return exploreItems[i];
                }
            }
            return null;
        }
        /// <summary>
        /// 关闭掉所有地点
        /// </summary>
        private Dictionary<int, PointItems> pointItems;
        /// <summary>
        /// Hides every level's marker container without clearing its items.
        /// </summary>
        public void CloseAllPlaces()
        {
            for (int i = 0; i < _mMapPosStateList.Count; i++)
            {
                _mMapPosStateList[i].gameObject.SetActive(false);
            }
        }
        //重置地图上地点位置
        public void ResetMapPos()
        {
            // Calls Reset on every level's container.
            for (int i = 0; i < _mMapPosStateList.Count; i++)
            {
                var data = _mMapPosStateList[i];
                data.Reset();
            }
        }
        /// <summary>
        /// Dispatches to the builder for _placeType. The builders are async void, so this returns
        /// before markers appear; a PlaceType not listed here does nothing.
        /// </summary>
        public void ShowPlaces()
        {

            if (_placeType == PlaceType.Find)
            {
                FindPointInfo();
            }
            else if (_placeType == PlaceType.Place)
            {
                PlacePointInfo();
            }
            else if (_placeType == PlaceType.Toilet)
            {
                ToiletPointInfo();
            }
            else if (_placeType == PlaceType.Tenancy)
            {
                TenancyPointInfo();
            }
            else if (_placeType == PlaceType.Traffic)
            {
                TrafficPointInfo();
            }
            else if (_placeType == PlaceType.Photo)
            {
                PhotoPointInfo();
            }
            else if (_placeType == PlaceType.Online)
            {
                OnlinePointInfo();
            }
        }

        /// <summary>
        /// 显示打卡地点
        /// </summary>
        private PlaceType onlyPlaceType;

        /// <summary>
        /// Opening remembers the current mode, builds every place with clicks disabled and
        /// publishes the reply event once done; closing restores the saved mode and rebuilds.
        /// </summary>
        private void ShowOnlyPlaces(MapOnlyPlaceEvent_Send data)
        {
            if (data.isOpen)
            {
                onlyPlaceType = _placeType;
                _placeType = PlaceType.Place;
                    PlacePointInfo(null,true, ()=> {
                        Publish(new MapOnlyPlaceEvent_Revice());
                    });
                    return;

            }

            _placeType = onlyPlaceType;
            ShowPlaces();
        }
        #region pointinfo
       /// <summary>
       /// Clears all levels, then requires a main route; without one, the markers stay cleared.
       /// Explores come from the whole area, the box or the route, depending on the route's
       /// IsAround and IsBox flags, and clusters from the route cluster list. The result is stored
       /// in MapService.mExploreDto, and each level's items are then grouped and refreshed.
       /// </summary>
       async void FindPointInfo(ExploreDto exploreDto = null, bool noneClick = false, Action finish = null)
        {
            ResetPointInfo();
            var obj = await RouteService.GetMainRoute();
            if (obj == null)
            {
                return;
            }
            _routeDto = obj;
            var isAround = obj.IsAround;
            var IsBox = obj.IsBox;
            List<ExploreDto> mplaceDtos = new List<ExploreDto>();
            List<RouteExploreTogetherDto> mplaceTogethers = new List<RouteExploreTogetherDto>();
            
            if (exploreDto == null)
            {
                if (isAround)
                {
                    List<ExploreDto> list3 = await RouteService.Instance.GetAllExploreByArea();
                    if (list3 != null)
                    {
                        mplaceDtos.AddRange(list3);
                    }
                }
                else if (IsBox)
                {
                    List<ExploreDto> list3 = await RouteService.Instance.GetExploreByBox();
                    if (list3 != null)
                    {
                        mplaceDtos.AddRange(list3);
                    }
                }
                else
                {
                    List<ExploreDto> list = await RouteService.Instance.GetRouteExploreByIdAsync(_routeDto.Id);
                    if (list != null)
                    {
                        mplaceDtos.AddRange(list);
                    }
                }
                mplaceTogethers = await RouteService.Instance.GetRouteExploreTogether();

                // A null cluster list from the service abandons the build with the markers already
                // cleared.
                if (mplaceDtos == null || mplaceTogethers == null)
                    return;
                // Checked after every await, so a mode switch during the fetch leaves the newer
                // builder's markers in place.
                if (_placeType != PlaceType.Find)
                    return;
            }
            else
            {
                mplaceDtos.Add(exploreDto);
            }

            MapService.mExploreDto = mplaceDtos;
            for (int i = 0; i < _mMapPosStateList.Count; i++)
            {
                _placeLevel = i;
                var mMapPosState = _mMapPosStateList[i];
                List<ExploreItem> exploreItems = new List<ExploreItem>();
                for (int j = 0; j < mplaceDtos.Count; j++)
                {
                    ExploreItem exploreItem = null;
                    // An empty or "0" Together marks a standalone point on every layer.
                    if (string.IsNullOrEmpty(mplaceDtos[j].Together) || mplaceDtos[j].Together == "0")
                    {
                        exploreItem = new ExploreItem();
                        exploreItem.exploreTogetherDto = null;
                        exploreItem.exploreDto.Add(mplaceDtos[j]);
                        exploreItems.Add(exploreItem);
                    }
                    else
                    {
                        //找出当前应该显示的几个种子点
                        bool isNext = false;
                        RouteExploreTogetherDto _targetRouteExploreTogether = null;
                        List<int> _targetTogether = new List<int>(Array.ConvertAll(mplaceDtos[j].Together.Split(','), int.Parse));
                        for (int k = 0; k < mplaceTogethers.Count; k++)
                        {
                            // A point joins a cluster only if one of its ids names a cluster on
                            // this layer. Example: level 1 is layer 2, and Together "3,8" with
                            // cluster 8 at layer 2 joins cluster 8's item. If several match, the
                            // last one wins.
                            if (_placeLevel + 1 == mplaceTogethers[k].Layer && _targetTogether.Contains(mplaceTogethers[k].Id))
                            {
                                isNext = true;
                                _targetRouteExploreTogether = mplaceTogethers[k];
                            }
                        }

                        if (isNext)
                        {
                            exploreItem = GetExploreItem(exploreItems, _targetRouteExploreTogether);
                            if (exploreItem != null)
                            {
                                exploreItem.exploreDto.Add(mplaceDtos[j]);
                            }
                            else
                            {
                                exploreItem = new ExploreItem();
                                exploreItem.exploreDto.Add(mplaceDtos[j]);
                                exploreItem.exploreTogetherDto = _targetRouteExploreTogether;
                                exploreItems.Add(exploreItem);
                            }
                        }
                        else
                        {
                            // Points with cluster ids but no cluster on this layer are shown alone
                            // here.
                            exploreItem = new ExploreItem();
                            exploreItem.exploreTogetherDto = null;
                            exploreItem.exploreDto.Add(mplaceDtos[j]);
                            exploreItems.Add(exploreItem);
                        }
                    }
                }

                mMapPosState.ResetDestroy();
                // A level's PointItems entry is created on its first build; later builds pass
                // their new items through AddItems.
                if (!pointItems.ContainsKey(_placeLevel))
                {
                    pointItems.Add(_placeLevel, new PointItems(exploreItems));
                }
                else
                {
                    pointItems[_placeLevel].AddItems(exploreItems);
                }
                UpdateItem(noneClick, mMapPosState, pointItems[_placeLevel]);
            }
            // Both callbacks run only after a full build; the early returns above skip them.
            finish?.Invoke();
            if (_refrehMapCallback != null)
            {
                _refrehMapCallback();
            }
            _refrehMapCallback = null;
        }

        /// <summary>
        /// Destroys the markers on every level before a rebuild.
        /// </summary>
        private void ResetPointInfo()
        {
            for (int i = 0; i < _mMapPosStateList.Count; i++)
            {
                var data = _mMapPosStateList[i];
                data.ResetDestroy();

            }
        }

        /// <summary>
        /// Same per-level grouping as FindPointInfo, but over places and place clusters. A single
        /// given place skips the fetch and the mode check and stands alone.
        /// </summary>
        async void PlacePointInfo(PlaceDto placeDto = null, bool noneClick =false, Action finish =null)
        {
            ResetPointInfo();
            List<PlaceDto> mplaceDtos = new List<PlaceDto>();
            List<PlaceTogetherDto> mplaceTogethers = new List<PlaceTogetherDto>();
            if (placeDto == null)
            {
                {

                    mplaceDtos = await PlaceService.GetAllPlaces(true);
                }

                mplaceTogethers = await PlaceService.GetPlaceTogethers();
                if (mplaceDtos == null || mplaceTogethers == null)
                    return;
                if (_placeType != PlaceType.Place)
                    return;
            }
            else
            {
                mplaceDtos.Add(placeDto);
            }


            for (int i = 0; i < _mMapPosStateList.Count; i++)
            {
                _placeLevel = i;
                var mMapPosState = _mMapPosStateList[i];
                List<PlaceItem> placeItems = new List<PlaceItem>();
                for (int j = 0; j < mplaceDtos.Count; j++)
                {
                    PlaceItem placeItem = null;
                    if (string.IsNullOrEmpty(mplaceDtos[j].Together) || mplaceDtos[j].Together == "0")
                    {
                        placeItem = new PlaceItem();
                        placeItem.placeTogetherDto = null;
                        placeItem.placeDto.Add(mplaceDtos[j]);
                        placeItems.Add(placeItem);
                    }
                    else
                    {
                        //找出当前应该显示的几个种子点
                        bool isNext = false;
                        PlaceTogetherDto _targetPlaceTogether = null;
                        List<int> _targetTogether = new List<int>(Array.ConvertAll(mplaceDtos[j].Together.Split(','), int.Parse));
                        for (int k = 0; k < mplaceTogethers.Count; k++)
                        {
                            if (_placeLevel + 1 == mplaceTogethers[k].Layer && _targetTogether.Contains(mplaceTogethers[k].Id))
                            {
                                isNext = true;
                                _targetPlaceTogether = mplaceTogethers[k];
                            }
                        }

                        if (isNext)
                        {
                            placeItem = GetPlaceItem(placeItems, _targetPlaceTogether);
                            if (placeItem != null)
                            {
                                placeItem.placeDto.Add(mplaceDtos[j]);
                            }
                            else
                            {
                                placeItem = new PlaceItem();
                                placeItem.placeDto.Add(mplaceDtos[j]);
                                placeItem.placeTogetherDto = _targetPlaceTogether;
                                placeItems.Add(placeItem);
                            }
                        }
                        else
                        {
                            placeItem = new PlaceItem();
                            placeItem.placeTogetherDto = null;
                            placeItem.placeDto.Add(mplaceDtos[j]);
                            placeItems.Add(placeItem);
                        }
                    }
                }
                mMapPosState.ResetDestroy();
                if (!pointItems.ContainsKey(_placeLevel))
                {

                    pointItems.Add(_placeLevel, new PointItems(placeItems));
                }
                else
                {
                    pointItems[_placeLevel].AddItems(placeItems);
                }
                UpdateItem(noneClick, mMapPosState, pointItems[_placeLevel]);
            }

            finish?.Invoke();
        }
        /// <summary>
        /// Fetches type 1 public places for each level in turn. A null result or a mode change
        /// stops the remaining levels.
        /// </summary>
        async void ToiletPointInfo()
        {
            ResetPointInfo();
            ItemList mMapPosState;
            for (int i = 0; i < _mMapPosStateList.Count; i++)
            {
                _placeLevel = i;
                mMapPosState = _mMapPosStateList[i];
                {

                    var mplaceDtos = await PublicPlaceService.GetPublicPlacesByType(1);
                    if (mplaceDtos == null)
                        return;
                    if (_placeType != PlaceType.Toilet)
                        return;

                    PointItemAddPublic(mMapPosState, mplaceDtos);
                }
            }
        }

        /// <summary>
        /// Public places are not grouped. The level's entry is created or extended with the current
        /// _placeType, and clicks stay enabled.
        /// </summary>
        void PointItemAddPublic(ItemList mMapPosState, List<PublicPlaceDto> mplaceDtos)
        {
            mMapPosState.ResetDestroy();
            if (!pointItems.ContainsKey(_placeLevel))
            {
                pointItems.Add(_placeLevel, new PointItems(mplaceDtos, _placeType));
            }
            else
            {
                pointItems[_placeLevel].AddItems(mplaceDtos, _placeType);
            }
            UpdateItem(false, mMapPosState, pointItems[_placeLevel] );
        }

        /// <summary>
        /// Merges types 4, 5 and 6, the types OpenPublicPlaceItem shows as Tenancy. A null list for
        /// one type is skipped, so the others still show.
        /// </summary>
        async void TenancyPointInfo()
        {
            ItemList mMapPosState;
            for (int i = 0; i < _mMapPosStateList.Count; i++)
            {
                _placeLevel = i;
                mMapPosState = _mMapPosStateList[i];
                {

                    List<PublicPlaceDto> mplaceDtos = new List<PublicPlaceDto>();
                    var _mplaceDtos = await PublicPlaceService.GetPublicPlacesByType(4);
                    if (_mplaceDtos != null)
                    {
                        mplaceDtos.AddRange(_mplaceDtos);
                    }
                    _mplaceDtos = await PublicPlaceService.GetPublicPlacesByType(5); ;
                    if (_mplaceDtos != null)
                    {
                        mplaceDtos.AddRange(_mplaceDtos);
                    }
                    _mplaceDtos = await PublicPlaceService.GetPublicPlacesByType(6);
                    if (_mplaceDtos != null)
                    {
                        mplaceDtos.AddRange(_mplaceDtos);
                    }
                    if (_placeType != PlaceType.Tenancy)
                        return;
                    PointItemAddPublic(mMapPosState, mplaceDtos);
                }
            }
        }

        /// <summary>
        /// Merges types 8 and 7, both shown as Traffic in the popup.
        /// </summary>
        async void TrafficPointInfo()
        {
            ItemList mMapPosState;
            for (int i = 0; i < _mMapPosStateList.Count; i++)
            {
                _placeLevel = i;
                mMapPosState = _mMapPosStateList[i];
                {

                    List<PublicPlaceDto> mplaceDtos = new List<PublicPlaceDto>();
                    var _mplaceDtos = await PublicPlaceService.GetPublicPlacesByType(8);
                    if (_mplaceDtos != null)
                    {
                        mplaceDtos.AddRange(_mplaceDtos);
                    }
                    _mplaceDtos = await PublicPlaceService.GetPublicPlacesByType(7);
                    if (_mplaceDtos != null)
                    {
                        mplaceDtos.AddRange(_mplaceDtos);
                    }
                    if (_placeType != PlaceType.Traffic)
                        return;
                    PointItemAddPublic(mMapPosState, mplaceDtos);
                }
            }
        }

        /// <summary>
        /// Type 9 only; a null result stops the remaining levels.
        /// </summary>
        async void PhotoPointInfo()
        {
            ItemList mMapPosState;
            for (int i = 0; i < _mMapPosStateList.Count; i++)
            {
                _placeLevel = i;
                mMapPosState = _mMapPosStateList[i];
                {

                    var mplaceDtos = await PublicPlaceService.GetPublicPlacesByType(9);
                    if (mplaceDtos == null)
                        return;
                    if (_placeType != PlaceType.Photo)
                        return;

                    PointItemAddPublic(mMapPosState, mplaceDtos);
                }
            }
        }

        /// <summary>
        /// Type 10 only; a null result stops the remaining levels.
        /// </summary>
        async void OnlinePointInfo()
        {
            ItemList mMapPosState;
            for (int i = 0; i < _mMapPosStateList.Count; i++)
            {
                _placeLevel = i;
                mMapPosState = _mMapPosStateList[i];
                {

                    var mplaceDtos = await PublicPlaceService.GetPublicPlacesByType(10);
                    if (mplaceDtos == null)
                        return;
                    if (_placeType != PlaceType.Online)
                        return;

                    PointItemAddPublic(mMapPosState, mplaceDtos);
                }
            }
        }

        /// <summary>
        /// Refreshes the slot at each list index with the callback for that item's type. Every
        /// non-explore, non-place item goes through the public place callback, and noneClick
        /// travels as the first follow value.
        /// </summary>
        void UpdateItem(bool noneClick, ItemList mMapPosState, PointItems pointItems2)
        {
            List<PointItem> list = pointItems2.GetList();
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].placeType == PlaceType.Find)
                {
                    mMapPosState.Refresh(i, list[i] as ExploreItem, OnExporeItem, true, noneClick);
                }
                else if (list[i].placeType == PlaceType.Place)
                {
                    mMapPosState.Refresh(i, list[i] as PlaceItem, OnPlaceItem, true, noneClick);
                }
                else
                {
                    mMapPosState.Refresh(i, list[i] as PublicItem, OnPublicPlaceItem, true, noneClick);
                }

            }
        }

        /// <summary>
        /// Reuses or adds the marker component. It reads _routeDto, so it must not run before a
        /// main route has been stored, and passes _placeLevel, the level now being refreshed.
        /// </summary>
        void OnExporeItem(ExploreItem data, GameObject goItem, params System.Object[] followData)
        {
            var _noneClick = (bool)followData[0];
            var _isAround = _routeDto.IsAround;
            ItemExplore itemMaps = goItem.GetComponent<ItemExplore>();
            if (itemMaps == null)
            {
                itemMaps = goItem.AddComponent<ItemExplore>();
            }
            itemMaps.noneClick = _noneClick;
            itemMaps.Init(this, data, _mapDtos, _placeLevel, _selectRouteId, _selectExploreId, _isAround);
        }

        /// <summary>
        /// Reuses or adds the place marker component and applies the click flag from the first
        /// follow value.
        /// </summary>
        void OnPlaceItem(PlaceItem data, GameObject goItem, params System.Object[] followData)
        {
            var _noneClick = (bool)followData[0];
            ItemPlace itemMaps = goItem.GetComponent<ItemPlace>();
            if (itemMaps == null)
            {
                itemMaps = goItem.AddComponent<ItemPlace>();
            }
            itemMaps.noneClick = _noneClick;
            itemMaps.Init(this, data, _mapDtos, _placeLevel);
        }

        /// <summary>
        /// Public place markers take no click flag.
        /// </summary>
        void OnPublicPlaceItem(PublicItem data, GameObject goItem, params System.Object[] followData)
        {
            ItemPublicPlace itemMaps = goItem.GetComponent<ItemPublicPlace>();
            if (itemMaps == null)
            {
                itemMaps = goItem.AddComponent<ItemPublicPlace>();
            }

            itemMaps.Init(this, data, _mapDtos, _placeLevel);
        }

        void DeleteItem(GameObject goItem)
        {

            ItemPlace itemMaps = goItem.GetComponent<ItemPlace>();
            if (itemMaps != null)
            {
                GameObject.DestroyImmediate(itemMaps);
            }
            ItemExplore itemExplore = goItem.GetComponent<ItemExplore>();
            if (itemExplore != null)
            {
                GameObject.DestroyImmediate(itemExplore);
            }
            

            ItemPublicPlace itemPublicPlace = goItem.GetComponent<ItemPublicPlace>();
            if (itemPublicPlace != null)
            {
                GameObject.DestroyImmediate(itemPublicPlace);
            }
            
        }

        /// <summary>
        /// Each Open*Item hides other public popups by event, then fills this popup and places it
        /// at the point's unscaled position, with Scale set to the current zoom.
        /// </summary>
        void OpenPlaceItem(PlaceDto data, bool noneClick = false)
        {
            Publish(new PublicPlaceHideEvent());
            InstructionPop.SetType(PlaceType.Place, noneClick);
            InstructionPop.SetData(data);
            InstructionPop.Scale = _curScale;
            InstructionPop.MapPos = data.PosInUnityMapUI.ToVector2() * 1f;
            InstructionPop.gameObject.SetActive(true);
        }

        void OpenPublicPlaceItem(PublicPlaceDto data, bool noneClick = false)
        {
            Publish(new PublicPlaceHideEvent());
            // Types 7 and 8 show as Traffic, 1 as Toilet, 9 as Photo, 10 as Online, and anything
            // else as Tenancy.
            if (data.Type == 7 || data.Type == 8)
            {
                InstructionPop.SetType(PlaceType.Traffic, noneClick);
            }
            else if (data.Type == 1)
            {
                InstructionPop.SetType(PlaceType.Toilet, noneClick);
            }
            else if (data.Type == 9)
            {
                InstructionPop.SetType(PlaceType.Photo, noneClick);
            }
            else if (data.Type == 10)
            {
                InstructionPop.SetType(PlaceType.Online, noneClick);
            }
            else
            {
                InstructionPop.SetType(PlaceType.Tenancy, noneClick);
            }
            InstructionPop.SetPublicPlaceData(data);
            InstructionPop.Scale = _curScale;
            InstructionPop.MapPos = data.PosInUnityMapUI.ToVector2() * 1f;
            InstructionPop.gameObject.SetActive(true);
        }
        void OpenExploreItem(ExploreDto data, ExploreItem exploreItem = null, bool noneClick = false)
        {
            Publish(new PublicPlaceHideEvent());
            // The cluster item, when given, is passed along with the explore record.
            InstructionPop.SetExploreItemData(data, exploreItem);
            InstructionPop.SetType(PlaceType.Find, noneClick);
            InstructionPop.Scale = _curScale;
            InstructionPop.MapPos = data.PosInUnityMapUI.ToVector2() * 1f;
            InstructionPop.gameObject.SetActive(true);
        }
        #endregion

        #endregion

        bool CheckGps()
        {
           
            if (LbsService.IsAvailable())
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Zoom of a layer relative to layer 0. Example: 0.5 / 0.25 = 2; level 0 is 1.
        /// </summary>
        float DeltaProportion(int lvl)
        {
            return _mapDtos[lvl].Proportion / _mapDtos[0].Proportion;
        }

        #region  path显示隐藏
        /// <summary>
        /// Shows every non-null route overlay.
        /// </summary>
        public void SetActivePath()
        {
            for (int i = 0; i < _mRouteList.Count; i++)
            {
                if (_mRouteList[i] != null)
                {
                    _mRouteList[i].gameObject.SetActive(true);
                }
            }
        }
        /// <summary>
        /// Hides every non-null route overlay.
        /// </summary>
        public void SetHidePath()
        {
            for (int i = 0; i < _mRouteList.Count; i++)
            {
                if (_mRouteList[i] != null)
                {
                    _mRouteList[i].gameObject.SetActive(false);
                }
            }
        }
        #endregion
    }
}
