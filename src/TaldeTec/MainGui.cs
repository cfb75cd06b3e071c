/*
 * Drives the main map screen. Init wires named child objects from a GameObjectRef, creates the
 * map, header, footer and guide buttons, and subscribes to kernel events that refresh data, open
 * other screens or switch the top tab. A draggable bottom panel for public places moves between
 * three anchored heights (hidden, half, full screen), all scaled by ScreenUtils.screenLocalScale.
 * Drag start records the start position, dragging fades the header image, and drag end snaps the
 * panel to a height and updates _currentState. The panel content is created on the first non-Find
 * tab, and several handlers return early until it exists.
 */
using uFrame.MVVM;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using System.Threading.Tasks;
using HedgehogTeam.EasyTouch;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UniRx;
using Task = System.Threading.Tasks.Task;
namespace TaldeTec
{
    public class MainGui : BaseGui
    {
        public UserIconView UserIconView;

        public NewMessageView NewMessageView;

        /// <summary>
        /// Anchored Y heights of the bottom panel for half and full screen. Init replaces these
        /// initial values with scaled ones; for example, a scale of 0.5 gives 279 and 542.
        /// </summary>
        private float HalfStateHightOther = 558f;
        private float FullScreenStateHightOther = 1084f;
        private float PanelFullScreenStateHight;
        private float HideStateHightOther;

        /// <summary>
        /// The footer height is subtracted from the full-screen height to size the panel content;
        /// the duration is in seconds and is used by every snap tween.
        /// </summary>
        private float MianFooterHeihgt = 128f;
        private float ShowFunctoinPanelAnimDuration = 0.2f;

        /// <summary>
        /// Last state the panel settled in. Most assignments happen in tween completion callbacks,
        /// so while a snap is running this usually still holds the state the panel is leaving.
        /// </summary>
        private MainpageFunctionPanelState _currentState;
        private GameObject _pPlaceBottomListGo;
        private GameObject _scenicSpotListsBtn;
        private MapControl _mapControl;
        public GameObject _mapControlObj;
        private GameObject _publicPlaceHeader;
        private Image _publicPlaceHeaderImage;
        private RouteListGui _routeList;
        /// <summary>
        /// Current top tab. PlaceType.Find means the scenic-spot view; any other value shows the
        /// public-place bottom panel for that type.
        /// </summary>
        private PlaceType _topPlane;
        private QuickDrag _pPlaceBottomList;
        /// <summary>
        /// Created on the first non-Find tab and reused afterwards. While it is null, the drag-end,
        /// header-click, refresh and hide handlers do nothing.
        /// </summary>
        private PPlaceBottomViewGui _pPlaceBottomViewGui;
        /// <summary>
        /// Shown on Open after a ShowGuideEvent has set _isInGuide, and hidden again by the next
        /// mouse press in Update.
        /// </summary>
        private GameObject _guideHintGo;
        /// <summary>
        /// Set from SetPlaceListBtnActiveEvent; ScenicSpot_OnClick reads it, so returning to the
        /// Find tab keeps the list button hidden when requested.
        /// </summary>
        private bool _isHideScenicList;
        private bool _isInGuide;

        /// <summary>
        /// Minimum vertical drag distance in anchored units. A shorter drag snaps back to the
        /// current state instead of changing it.
        /// </summary>
        private readonly float sensitivity = 50f;
        /// <summary>
        /// Anchored position of the panel at drag start; both the drag fade and the drag-end
        /// decision measure distance from it.
        /// </summary>
        private Vector2 preRectPosition;

        public override void Init()
        {
            base.Init();
            // The heights are scaled once here, so Init must run before any drag or tween reads
            // them.
            HideStateHightOther = 0 * ScreenUtils.screenLocalScale;
            HalfStateHightOther = 558f * ScreenUtils.screenLocalScale;
            FullScreenStateHightOther = 1084f * ScreenUtils.screenLocalScale;
            IsReleaseWhenLogout = false;
            var refs = GetComponent<GameObjectRef>();
            // OpenExtraUi is async void, so the header, footer and guide buttons may finish
            // creating after Init has returned.
            OpenExtraUi(refs);
            _pPlaceBottomListGo = refs["PPlaceBottomList"];
            _scenicSpotListsBtn = refs["ScenicSpotListsBtn"];
            _guideHintGo = refs["GuideHint"];
            _publicPlaceHeader = refs["PublicPlaceHeader"];
            _publicPlaceHeaderImage = refs["Image"].GetComponent<Image>();
            _pPlaceBottomList = refs["PPlaceBottomList"].GetComponent<QuickDrag>();
            // New event objects are assigned before the listeners are added, which replaces any
            // listeners the QuickDrag events held before.
            _pPlaceBottomList.onDragStart = new QuickDrag.OnDragStart();
            _pPlaceBottomList.onDragStart.AddListener(OnBottomDragStart);
            _pPlaceBottomList.onDrag = new QuickDrag.OnDrag();
            _pPlaceBottomList.onDrag.AddListener(OnBottomDrag);
            _pPlaceBottomList.onDragEnd = new QuickDrag.OnDragEnd();
            _pPlaceBottomList.onDragEnd.AddListener(OnBottomDragEnd);
            _pPlaceBottomList.enablePickOverUI = true;
            _pPlaceBottomList.isStopOncollisionEnter = true;
            // The panel height uses the same screen scale as the snap positions.
            _pPlaceBottomList.transform.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 1206f * ScreenUtils.screenLocalScale);
            // The map prefab comes from the public _mapControlObj field; Instantiate throws if it
            // is unassigned.
            _mapControl = Instantiate(_mapControlObj).GetComponent<MapControl>();
            _mapControl.transform.SetParent(refs["MapRoot"].transform, false);
            UpdateClickListener(refs);
            // Starting tab and state: the scenic-spot view with the panel hidden.
            _topPlane = PlaceType.Find;
            _currentState = MainpageFunctionPanelState.Hide;
            UpdateEvents();
            var audio = AudioManager.Instance.PlayMusic("Mapbackground", true);
            audio.SetLoop(true);

            // When the place list refreshes while a public-place tab is showing, the panel slides
            // to the hidden height. Hiding the header, setting the state and re-enabling the
            // QuickDrag all wait for the tween to complete.
            this.OnEvent<RefreshPlaceListEvent>().Subscribe(_ =>
            {
                if (_topPlane != PlaceType.Find)
                {
                    if (_pPlaceBottomViewGui == null)
                    {
                        return;
                    }

                    _pPlaceBottomList.GetComponent<RectTransform>().DOAnchorPosY(HideStateHightOther, ShowFunctoinPanelAnimDuration)
                        .OnComplete(() =>
                        {
                            _publicPlaceHeader.SetActive(false);
                            _currentState = MainpageFunctionPanelState.Hide;
                            _pPlaceBottomList.enabled = true;
                        });
                }
            }).DisposeWith(this);
        }


        private void UpdateClickListener(GameObjectRef refs)
        {
            EventTriggerListener.Get(_publicPlaceHeader).OnClick += PublicPlaceHeader_OnClick;
            EventTriggerListener.Get(refs["ActivityBtn"]).OnClick += Activity_OnClick;
            EventTriggerListener.Get(refs["CollectExchangeBtn"]).OnClick += CollectExchange_Onclick;
            EventTriggerListener.Get(refs["UserCenterEntry"]).OnClick += UserCenterEntry_OnClick;
            EventTriggerListener.Get(refs["SettingEntry"]).OnClick += UserSetting_OnClick;
            EventTriggerListener.Get(refs["EmailEntry"]).OnClick += MessageCenterEntry_OnClick;
            EventTriggerListener.Get(refs["ArScanBtn"]).OnClick += ArScan_OnClick;
            EventTriggerListener.Get(_scenicSpotListsBtn).OnClick += ScenicSpotListsBtn_OnClick;
            PressEventTriggerListener.Get(refs["LocateBtn"]).OnPointPressCallback += LocateBtn_OnPointPress;
            PressEventTriggerListener.Get(refs["LocateBtn"]).OnPressCallback += LocateBtn_OnPress;
            EventTriggerListener.Get(refs["BackpackBtn"]).OnClick += o => GuiManager.Instance.Open<FigureSetMealGui>();
            // The route list is created under the Header object on the first click and then
            // reused, so later clicks only toggle it. Its OnClick callback mirrors its shown state
            // onto the RouteNameBg toggle.
            EventTriggerListener.Get(refs["RouteNameBg"]).OnClick += async o =>
            {
                if (_routeList == null)
                {
                    _routeList = await GuiManager.Instance.CreateUIGameObject<RouteListGui>(refs["Header"].transform, false);
                }

                _routeList.ShowOrHide();
                _routeList.OnClick = b => { refs["RouteNameBg"].GetComponent<Toggle>().isOn = b; };
            };
            EventTriggerListener.Get(refs["AreaBtn"]).OnClick += o => GuiManager.Instance.Open<MapAreaSelectGui>();
        }

        private void UpdateEvents()
        {
            // Some subscriptions go through this.OnEvent and others through
            // uFrameKernel.Instance.OnEvent; all are disposed together with this object.
            this.OnEvent<LoginEvent>().Subscribe(OnLogin).DisposeWith(this);
            this.OnEvent<LogoutEvent>().Subscribe(OnLogout).DisposeWith(this);
            this.OnEvent<NewMessageEvent>().Subscribe(HaveNewMessage).DisposeWith(this);
            this.OnEvent<ClickSelectPathEvent>().Subscribe(ClickSelectPath).DisposeWith(this);
            this.OnEvent<SwitchTopEvent>().Subscribe(SwitchTop).DisposeWith(this);
            this.OnEvent<PublicPlaceHideEvent>().Subscribe(ClosePPlaceBottomList).DisposeWith(this);
            this.OnEvent<MapOnlyEvent_Send>().Subscribe(MapOnlyEvent).DisposeWith(this);
            // Only sets a flag; Open reads it and shows the guide hint the next time this screen
            // opens.
            uFrameKernel.Instance.OnEvent<ShowGuideEvent>().Subscribe(p => { _isInGuide = true; }).DisposeWith(this);
            uFrameKernel.Instance.OnEvent<FirstInAppEvent>().Subscribe(p => this.Publish(new RefreshRouteListEvent())).DisposeWith(this);
            // A clicked message switches to the scenic-spot view and shows the map places, unless
            // the Place tab is current. A Signet message also publishes ClickPlaceEvent for its
            // place.
            uFrameKernel.Instance.OnEvent<ClickMessageEvent>().Subscribe(p =>
            {
                if (_topPlane != PlaceType.Place)
                {
                    ScenicSpot_OnClick();

                    _mapControl.ShowPlaces();
                }

                if (p.messageType == MessageType.Signet)
                {
                    uFrameKernel.Instance.Publish(new ClickPlaceEvent(){PlaceId = p.PlaceId});
                }
            }).DisposeWith(this);

            uFrameKernel.Instance.OnEvent<OpenMainPlaneEvent>().Subscribe(p =>
            {
                
            }).DisposeWith(this);
            
            uFrameKernel.Instance.OnEvent<ScenicAreaMapEvent>().Subscribe(async p =>
            {
                await ScebucAreaMap(p);
            }).DisposeWith(this);
            this.OnEvent<SetPlaceListBtnActiveEvent>().Subscribe(p =>
                {
                    _isHideScenicList = p.IsHide;
                    _scenicSpotListsBtn.SetActive(!_isHideScenicList);
                })
                .DisposeWith(this);

            // Runs after the login animation: it closes LoginGui and publishes FirstInAppEvent
            // only while IsNotFirstEnter is false, then sets that flag. The FirstInAppEvent
            // handler above then publishes RefreshRouteListEvent. First-login settings open when
            // UserService reports a first login.
            this.OnEvent<LoginAnimaEndEvent>().Subscribe(async o =>
            {
                GuiManager.Instance.Close(nameof(LoginGui));
                if (!SettingService.Instance.IsNotFirstEnter)
                {
                    this.Publish(new FirstInAppEvent());
                    SettingService.Instance.IsNotFirstEnter = true;
                }

                if (UserService.Instance.FirstLogin())
                {
                    GuiManager.Instance.Open<FirstLoginSetting>();
                }
            }).DisposeWith(this);
        }

        /// <summary>
        /// With Open true, the function panel and side buttons are hidden so only the map shows;
        /// with false they are shown again. Both objects are found by fixed child paths under this
        /// transform.
        /// </summary>
        private void MapOnlyEvent(MapOnlyEvent_Send o)
        {
            transform.Find("UIRoot/FunctionRoot").gameObject.SetActive(!o.Open);
            transform.Find("UIRoot/SiderBtns").gameObject.SetActive(!o.Open);
        }

        private void CloseClickAround(CloseClickAroundEvent p)
        {
        }

        /// <summary>
        /// Opening shows AreaRoot, hides UIRoot and adds a header. That header's back button
        /// publishes ScenicAreaMapEvent with isOpen false, which re-enters this method to close the
        /// view. Closing publishes MapOnlyPlaceEvent_Send with isOpen false. A new header is
        /// created on each open.
        /// </summary>
        private async Task ScebucAreaMap(ScenicAreaMapEvent p)
        {
            var uiref = GetComponent<GameObjectRef>();
            var _areaSubUIContainer = uiref["AreaRoot"];
            _areaSubUIContainer.SetActive(p.isOpen);
            if (p.isOpen)
            {
                
                var _ruleCenterHeader = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(_areaSubUIContainer.transform);
                _ruleCenterHeader.DoClose = false;
                _ruleCenterHeader.BackHandle = (() =>
                {
                    this.Publish(new ScenicAreaMapEvent() {isOpen = false});
                });
                // The string argument is the title shown in the area header.
                _ruleCenterHeader.Init(this, "景点分布", GuiHeader.BackType.Normal);
            }
            else
            {
                this.Publish(new MapOnlyPlaceEvent_Send() {isOpen = false});
            }

            uiref["UIRoot"].SetActive(!p.isOpen);
        }

        /// <summary>
        /// Each open disables Vuforia and closes the camera device, shows the guide hint once if a
        /// guide was flagged, and requests a refresh of the mail red point.
        /// </summary>
        public override void Open()
        {
            base.Open();
            VuforiaInit.Instance.DisableVuforia();
            CameraDeviceHelper.Instance.CloseCameraDevice();
            if (_isInGuide)
            {
                _isInGuide = false;
                _guideHintGo.SetActive(true);
            }

            Publish(new RefreshMainEmailRedPointEvent());
            // LocationForTest is shown only when the user name equals one of these two fixed
            // values, and is hidden otherwise.
            if (UserService.Instance.UserName == "10000000001" || UserService.Instance.UserName == "10000000002")
            {
                GetComponent<GameObjectRef>()["LocationForTest"].SetActive(true);
            }
            else
            {
                GetComponent<GameObjectRef>()["LocationForTest"].SetActive(false);
            }
        }


        /// <summary>
        /// Removes the header click and onDrag listeners added in Init; the null check covers a
        /// panel that was never assigned.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            EventTriggerListener.Get(_publicPlaceHeader).OnClick -= PublicPlaceHeader_OnClick;
            if (_pPlaceBottomList != null)
            {
                _pPlaceBottomList.onDrag.RemoveListener(OnBottomDrag);
            }
        }

        public override void KernelLoaded()
        {
            base.KernelLoaded();
        }

        void Update()
        {
            // Returning until IsInited is set keeps this method from reading _guideHintGo before
            // it is assigned.
            if (!IsInited)
            {
                return;
            }

            //点击新手指引隐藏提示
            if (Input.GetMouseButtonDown(0) && _guideHintGo.activeSelf)
            {
                _guideHintGo.SetActive(false);
            }
        }

        //顶部返回按钮和底部菜单
        private async void OpenExtraUi(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.HasBackBtn = false;
            await GuiManager.Instance.CreateUIGameObject<MainFooter>(refs["Bottom"].transform);
            await GuiManager.Instance.CreateUIGameObject<GuideBtnList>(refs["GuideBtn"].transform);
        }

        #region kernal events

        /// <summary>
        /// A failed login changes nothing. A successful one refreshes the user icon and message
        /// badge, then asks other views to reload routes, route login state, the explore list and
        /// the mail red point.
        /// </summary>
        private void OnLogin(LoginEvent evt)
        {
            if (!evt.IsSuccess)
            {
                return;
            }

            Refresh();
            Publish(new RefreshRouteListEvent());
            Publish(new ResetMainRouteLoginEvent());
            Publish(new RefreshExploreListEvent());
            Publish(new RefreshMainEmailRedPointEvent());
        }

        /// <summary>
        /// Runs on every logout; unlike OnLogin, it publishes HotCollectListRefreshEvent and not
        /// ResetMainRouteLoginEvent.
        /// </summary>
        private void OnLogout(LogoutEvent evt)
        {
            Refresh();
            Publish(new RefreshRouteListEvent());
            Publish(new RefreshExploreListEvent());
            Publish(new HotCollectListRefreshEvent());
            Publish(new RefreshMainEmailRedPointEvent());
        }

        #endregion

        public override void Refresh()
        {
            base.Refresh();

            UserIconView.RefreshData();
            NewMessageView.HaveNewMessaga();
        }

        private void HaveNewMessage(NewMessageEvent evt)
        {
            NewMessageView.HaveNewMessaga();
        }

        private void Activity_OnClick(GameObject obj)
        {
            GuiManager.Instance.Open<ActivityGui>(1);
        }

        private void CollectExchange_Onclick(GameObject obj)
        {
            GuiManager.Instance.Open<CollectExchangeGui>();
        }

        private void UserCenterEntry_OnClick(GameObject obj)
        {
            GuiManager.Instance.Open<UserCenterGui>();
        }

        private void UserSetting_OnClick(GameObject obj)
        {
            GuiManager.Instance.Open<UserSettingGui>();
        }

        private void MessageCenterEntry_OnClick(GameObject obj)
        {
            Debug.Log("消息");
            GuiManager.Instance.Open<EmailGui>();
        }

        private void ArScan_OnClick(GameObject obj)
        {
            Debug.Log("ar扫描");
            GuiManager.Instance.Open<ARScanGui>();
        }

        /// <summary>
        /// Switches to the scenic-spot view. The list button's visibility follows
        /// _isHideScenicList, the header and panel are hidden, the map path is hidden, and the
        /// state is reset to Hide without a tween.
        /// </summary>
        private void ScenicSpot_OnClick()
        {
            _scenicSpotListsBtn.gameObject.SetActive(!_isHideScenicList);
            _publicPlaceHeader.gameObject.SetActive(false);
            _pPlaceBottomList.gameObject.SetActive(false);
            _pPlaceBottomList.gameObject.SetActive(false);
            _mapControl.SetHidePath();
            _currentState = MainpageFunctionPanelState.Hide;
        }

        /// <summary>
        /// The first call creates the panel content sized 750 wide and full height minus the
        /// footer; at scale 1 that is 1084 - 128 = 956. It also registers the Rule and HadRule
        /// contents with the RelationshipScrollRect and clears _pPlaceBottomListGo, so this setup
        /// runs only once.
        /// </summary>
        private async void PublicPlace_OnClick(PlaceType placeType)
        {
            if (_pPlaceBottomViewGui == null)
            {
                _pPlaceBottomViewGui =
                    await GuiManager.Instance.CreateUIGameObject<PPlaceBottomViewGui>(_pPlaceBottomList.transform);
                _pPlaceBottomViewGui.GetComponent<RectTransform>().sizeDelta =
                    new Vector2(750, FullScreenStateHightOther - MianFooterHeihgt);
                var rectScrollRect = _pPlaceBottomListGo.GetComponent<RelationshipScrollRect>();

                rectScrollRect.AddPanelContent("Rule", _pPlaceBottomViewGui.RuleContent);
                rectScrollRect.AddPanelContent("HadRule", _pPlaceBottomViewGui.HadRuleContent);
                rectScrollRect.ParentHeight = FullScreenStateHightOther;
                this.Publish(new ResetDragNestContentEvent {PanelName = "Rule"});
                _pPlaceBottomListGo = null; //之后都不再处理左右滑动了
                // Keeps the floating header at the top edge of the panel content whenever the
                // content calls UpdateHeader.
                _pPlaceBottomViewGui.UpdateHeader = () => { _publicPlaceHeader.transform.position = _pPlaceBottomViewGui.Top.position; };
            }

            _scenicSpotListsBtn.gameObject.SetActive(false);
            _publicPlaceHeader.gameObject.SetActive(false);
            _pPlaceBottomList.gameObject.SetActive(true);
            _mapControl.SetHidePath();
            // The state is set to Half first, then a zero-distance drag start and end is
            // simulated. The distance of 0 is below sensitivity, so OnDragEndByOjb snaps the panel
            // to the half height.
            _currentState = MainpageFunctionPanelState.Half;
            OnBottomDragStart(null);
            OnBottomDragEnd(null);
            _pPlaceBottomViewGui.SetRuleAsync(placeType);
        }

        private async void ScenicSpotListsBtn_OnClick(GameObject obj)
        {
            await GuiManager.Instance.OpenAsync<RouteExploresGui>();
        }

        //定位 点击
        private void LocateBtn_OnPress(GameObject obj)
        {
            Debug.Log("LocateBtn_OnPress");
        }

        //定位 长按
        private void LocateBtn_OnPointPress(GameObject obj)
        {
            Debug.Log("LocateBtn_OnPointPress");
        }

        private void FunctionBtn_OnClick(GameObject obj)
        {
        }

        private void ClickSelectPath(ClickSelectPathEvent data)
        {
            ScenicSpot_OnClick();
        }

        /// <summary>
        /// The Find tab shows the scenic-spot view; any other value is cast to PlaceType and opens
        /// the public-place panel for it.
        /// </summary>
        private void SwitchTop(SwitchTopEvent p)
        {
            _topPlane = (PlaceType) p.topPlane;
            if (_topPlane == PlaceType.Find)
            {
                ScenicSpot_OnClick();
            }

            if (_topPlane != PlaceType.Find)
            {
                PublicPlace_OnClick(_topPlane);
            }
        }

        /// <summary>
        /// On the Find tab, an open RouteExploresGui is hidden. Then, if the panel is not already
        /// hidden and a public-place tab is current, it slides to the hidden height, and the state
        /// is set when the tween completes.
        /// </summary>
        private void ClosePPlaceBottomList(PublicPlaceHideEvent p)
        {
            if (_topPlane == PlaceType.Find && GuiManager.Instance.GetGui("RouteExploresGui") &&
                GuiManager.Instance.GetGui("RouteExploresGui").IsOpened)
            {
                BaseGui gui = GuiManager.Instance.GetGui("RouteExploresGui");
                if (gui != null)
                {
                    RouteExploresGui routeExploresGui = gui as RouteExploresGui;
                    routeExploresGui.HideGui();
                }
            }

            if (_currentState == MainpageFunctionPanelState.Hide)
                return;

            if (_topPlane != PlaceType.Find)
            {
                if (_pPlaceBottomViewGui == null)
                {
                    return;
                }

                _pPlaceBottomList.GetComponent<RectTransform>().DOAnchorPosY(HideStateHightOther, ShowFunctoinPanelAnimDuration)
                    .OnComplete(() =>
                    {
                        _publicPlaceHeader.SetActive(false);
                        _currentState = MainpageFunctionPanelState.Hide;
                        _pPlaceBottomList.enabled = true;
                    });
            }
        }

        #region QuickDrag

        /// <summary>
        /// These QuickDrag callbacks forward to the generic handlers for the bottom panel.
        /// PublicPlace_OnClick also calls them directly with a null gesture, which the handlers
        /// never read.
        /// </summary>
        public void OnBottomDragStart(Gesture gesture)
        {
            OnDragStartByOjb(_pPlaceBottomList, gesture);
        }

        public void OnBottomDrag(Gesture gestrue)
        {
            OnDragByOjb(_pPlaceBottomList, gestrue);
        }

        public void OnBottomDragEnd(Gesture gesture)
        {
            OnDragEndByOjb(_pPlaceBottomList, gesture);
        }

        #endregion

        //点击header 还原成底部栏出现状态
        private void PublicPlaceHeader_OnClick(GameObject obj)
        {
            _publicPlaceHeader.gameObject.SetActive(false);

            if (_topPlane != PlaceType.Find)
            {
                if (_pPlaceBottomViewGui == null)
                {
                    return;
                }

                _pPlaceBottomList.GetComponent<RectTransform>().DOAnchorPosY(HalfStateHightOther, ShowFunctoinPanelAnimDuration)
                    .OnComplete(() =>
                    {
                        _currentState = MainpageFunctionPanelState.Half;
                        _pPlaceBottomList.enabled = true;
                    });
            }
        }

        /// <summary>
        /// Activates the panel and records its position, which the later drag and drag-end calls
        /// compare against.
        /// </summary>
        private void OnDragStartByOjb(QuickDrag quickDrag, Gesture gesture)
        {
            quickDrag.gameObject.SetActive(true);

            preRectPosition = quickDrag.GetComponent<RectTransform>().anchoredPosition;
        }

        /// <summary>
        /// Fades the header image by drag distance: alpha = 1 - |dy| / 1139. For example, a move of
        /// 569.5 units gives 0.5, and no movement gives 1.
        /// </summary>
        private void OnDragByOjb(QuickDrag quickDrag, Gesture gesture)
        {
            float b = (Mathf.Abs(quickDrag.GetComponent<RectTransform>().anchoredPosition.y - preRectPosition.y)) /
                      (1139);
            float c = 1 - b;
            _publicPlaceHeaderImage.color = new Color(1, 1, 1, c);
        }

        /// <summary>
        /// A move of at most 50 units returns the panel to the height of _currentState. A longer
        /// move goes to full screen if the panel ended above the half height. Otherwise it goes
        /// from Hide to Half, and from Half or FullScreen to Hide. For example, releasing at 520
        /// after starting at half (558) moves 38 units, so the panel snaps back to 558.
        /// </summary>
        private void OnDragEndByOjb(QuickDrag quickDrag, Gesture gesture)
        {
            if (_pPlaceBottomViewGui == null)
            {
                return;
            }

            var currentTransform = quickDrag.GetComponent<RectTransform>();
            // The comparison is against the half height, whatever the drag direction. For example,
            // dragging down from 1084 to 900 moves 184 units and ends above 558, so the panel
            // returns to full screen.
            var isUp = currentTransform.anchoredPosition.y > HalfStateHightOther;


            var visable = (Mathf.Abs((currentTransform.anchoredPosition - preRectPosition).y)) > sensitivity;

            if (!visable)
            {
                if (_currentState == MainpageFunctionPanelState.FullScreen)
                {
                    currentTransform.DOAnchorPosY(FullScreenStateHightOther, ShowFunctoinPanelAnimDuration)
                        .OnComplete(() =>
                        {
                            _currentState = MainpageFunctionPanelState.FullScreen;
                            _publicPlaceHeader.gameObject.SetActive(true);
                            quickDrag.enabled = false;
                        });
                }
                else if (_currentState == MainpageFunctionPanelState.Hide)
                {
                    currentTransform.DOAnchorPosY(HideStateHightOther, ShowFunctoinPanelAnimDuration)
                        .OnComplete(() =>
                        {
                            _publicPlaceHeader.SetActive(false);
                            quickDrag.enabled = true;
                        });
                }
                else if (_currentState == MainpageFunctionPanelState.Half)
                {
                    currentTransform.DOAnchorPosY(HalfStateHightOther, ShowFunctoinPanelAnimDuration)
                        .OnComplete(() => { quickDrag.enabled = true; });
                }

                return;
            }

            // The QuickDrag is disabled in full screen; the header click and the hide paths enable
            // it again.
            if (isUp)
            {
                currentTransform.DOAnchorPosY(FullScreenStateHightOther, ShowFunctoinPanelAnimDuration)
                    .OnComplete(() =>
                    {
                        _currentState = MainpageFunctionPanelState.FullScreen;
                        _publicPlaceHeader.gameObject.SetActive(true);
                        quickDrag.enabled = false;
                    });
            }
            else
            {
                // From Hide, a long drag that ends at or below the half height opens to Half. From
                // Half or FullScreen, such a drag hides the panel.
                if (_currentState == MainpageFunctionPanelState.Hide) //隐藏向上 半屏
                {
                    currentTransform.DOAnchorPosY(HalfStateHightOther, ShowFunctoinPanelAnimDuration)
                        .OnComplete(() =>
                        {
                            _currentState = MainpageFunctionPanelState.Half;
                            quickDrag.enabled = true;
                        });
                }
                else
                {
                    currentTransform.DOAnchorPosY(HideStateHightOther, ShowFunctoinPanelAnimDuration)
                        .OnComplete(() =>
                        {
                            _publicPlaceHeader.SetActive(false);
                            _currentState = MainpageFunctionPanelState.Hide;
                            quickDrag.enabled = true;
                        });
                }
            }
        }
    }
}
