/*
 * Shows explore points and places as clickable markers on a zoomable map UI, and sends taps on
 * them to the map. For either marker, Init stores its inputs, awaits CreateState once to get the
 * visual state object, caches child components in InitRef, then lays the marker out in InitData. A
 * tap on a single explore point publishes a ClickExplorEvent through the message broker. Every
 * ItemExplore subscribes in Start, so the tapped marker selects itself and may zoom, while the
 * others on the same route clear their selection. Grouped markers and places call
 * mapControl.OnChangeScaleSlerp directly, and ItemExplore.Update re-checks the unknown, box and
 * complete visuals every frame.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using FensaBex.Common;
using TaldeTec;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    public class ItemExplore : ItemPointBase
    {
        /// <summary>
        /// Receives every zoom request this marker makes through OnChangeScaleSlerp.
        /// </summary>
        private MapControl mapControl;
        private GameObject exploreState;
        /// <summary>
        /// Source data: exploreDto holds the points, and a non-null exploreTogetherDto makes this a
        /// grouped marker (see IsTogether).
        /// </summary>
        private ExploreItem data;
        /// <summary>
        /// Per-level map data; Proportion at placeLevel and at index 0 scales positions, and
        /// Proportion at the zoom target level converts a position for a group click.
        /// </summary>
        private List<global::TaldeTec.MapDto> mapDtos;
        private GameObject popCoverObj;
        private GameObject completeObj;
        private Image unKnownObj;
        private Image boxObj;
        private Text nameObj;
        private Text nameTextObj;
        private GameObject togetherObj;
        private Text togetherNumObj;
        /// <summary>
        /// Index into mapDtos for the map level this marker is laid out at.
        /// </summary>
        private int placeLevel;
        /// <summary>
        /// Click events whose RouteId differs from this value are ignored in ClickEvent.
        /// </summary>
        private int selectRouteId;
        /// <summary>
        /// Id of the selected explore point; it stops a repeat zoom in ClickExplore and chooses the
        /// zoom target in OnExploreStateTogether.
        /// </summary>
        private int selectExploreId;
        /// <summary>
        /// Combined with MapService.NearbyExplore in SetExploreUnKnownIcon to decide whether the
        /// point is drawn as unknown.
        /// </summary>
        private bool isAround;
        /// <summary>
        /// Borrowed from TimerService in DoSequence; it is returned before a new one is borrowed
        /// and again in OnDestroy.
        /// </summary>
        private Timer timer;
        /// <summary>
        /// Assigned only in UpdatePos and only for single markers, so for groups it is not set by
        /// this Init; the null checks in Update and SetExploreUnKnownIcon read it.
        /// </summary>
        private ExploreDto exploreDto;
        /// <summary>
        /// Built once at the end of Init; it is published by OnExploreState and handed to
        /// ClearaMessage in OnDestroy.
        /// </summary>
        private ClickExplorEvent clickExplorEvent;
        private GameObject completeBgObj;
        private GameObject noCompleteBgObj;
        private GameObject selectObj;
        private Image iconObj;

        /// <summary>
        /// The caller cannot await an async void method, and the steps after the await may run
        /// later, so the cached references stay null until CreateState completes.
        /// </summary>
        public async void Init(MapControl mapControl, ExploreItem data, List<global::TaldeTec.MapDto> mapDtos, int placeLevel, int selectRouteId, int selectExploreId, bool isAround)
        {
            placeType = data.placeType;
            this.mapControl = mapControl;
            this.data = data;
            this.mapDtos = new List<global::TaldeTec.MapDto>();
            this.mapDtos = mapDtos;
            this.placeLevel = placeLevel;
            this.selectRouteId = selectRouteId;
            this.selectExploreId = selectExploreId;
            this.isAround = isAround;


            // The state object is created only on the first Init; later calls reuse it, and
            // OnClick swaps the click handler.
            if (exploreState == null)
            {
                exploreState = await CreateState();
            }

            // InitRef must run before InitData, because every Update* step uses the references it
            // caches.
            InitRef();

            InitData();

            // exploreDto stays null for a grouped marker, so only single markers get an event;
            // groups use OnExploreStateTogether instead.
            if (exploreDto != null)
            {
                // PlaceId is the id of data.exploreDto[0], the same id ClickEvent compares
                // against.
                clickExplorEvent = new ClickExplorEvent { RouteId = selectRouteId, PlaceId = exploreDto.Id };
            }
        }

        protected override void Start()
        {
            base.Start();
            // Each instance subscribes, so one published event reaches all explore markers.
            MessageBrokerExtensions.Singer.ReceiveEvent<ClickExplorEvent>().Subscribe(ClickEvent);
        }

        private void ClickEvent(ClickExplorEvent evt)
        {
            if (evt.RouteId == selectRouteId) //匹配路线
            {
                // Example: markers A (id 10) and B (id 11) on route 3; tapping A publishes
                // {RouteId 3, PlaceId 10}, so A runs ClickExplore and B runs ClickImExplore,
                // hiding its selection frame.
                if (evt.PlaceId == data.exploreDto[0].Id) //判断点击点是不是自己
                {
                    ClickExplore();
                }
                else //不是自己
                {
                    ClickImExplore();
                }
            }
        }

        protected override void OnDestroy()
        {
            if (timer != null)
            {
                TimerService.Instance.ReturnTimer(timer);
                timer = null;
            }
            // Passes the marker's own event object to ClearaMessage when the marker is destroyed.
            MessageBrokerExtensions.ClearaMessage(clickExplorEvent);
            if (exploreState != null)
            {
                // Uses the same test as OnClick, so the handler removed is the one that was
                // attached.
                if (data.exploreTogetherDto != null)
                {
                    EventTriggerListener.Get(exploreState).OnClickCallback -= OnExploreStateTogether;
                }
                else
                {
                    EventTriggerListener.Get(exploreState).OnClickCallback -= OnExploreState;
                }
            }
        }

        public void InitRef()
        {
            // Looks up child objects by key in the state's GameObjectRef; the fields filled here
            // are read by InitData, Update and the click handlers.
            GameObjectRef objRefs = exploreState.GetComponent<GameObjectRef>();
            if (data == null)
            {
                return;
            }
            nameObj = objRefs["Name"].GetComponent<Text>();
            nameTextObj = objRefs["NameText"].GetComponent<Text>();
            togetherObj = objRefs["Together"];
            togetherNumObj = objRefs["TogetherNum"].GetComponent<Text>();
            completeObj = objRefs["Complete"].gameObject;
            unKnownObj = objRefs["UnKnown"].GetComponent<Image>();
            popCoverObj = objRefs["PopCover"];
            boxObj = objRefs["Box"].GetComponent<Image>();
            selectObj = objRefs["Select"].gameObject;
            completeBgObj = objRefs["CompleteBG"].gameObject;
            noCompleteBgObj = objRefs["NoCompleteBG"].gameObject;
            iconObj = objRefs["Icon"].gameObject.GetComponent<Image>();
        }

        public void InitData()
        {
            // UpdatePos runs first because it assigns exploreDto, which the later steps read for
            // single markers.
            UpdatePos();
            UpdateTogether();
            UpdateNameTxt();
            UpdateComplete();
            UpdateAreaIcon();
            UpdatePopCoverIcon();
            UpdateBox();
            OnClick();
        }

        /// <summary>
        /// Example: position (100,50) with mapDtos[placeLevel].Proportion 2 and
        /// mapDtos[0].Proportion 1 gives local position (200,100). The check placeLevel + 1 &lt;=
        /// Count keeps the index in range: with 3 levels, placeLevel 2 is placed and placeLevel 3
        /// is skipped.
        /// </summary>
        private void UpdatePos()
        {
            if (!IsTogether())
            {
                exploreDto = data.exploreDto[0];
                Vector2? pos = exploreDto.PosInUnityMapUI.ToVector2();
                if (pos != null && placeLevel + 1 <= mapDtos.Count)
                {
                    transform.localPosition = (Vector3)pos * mapDtos[placeLevel].Proportion / mapDtos[0].Proportion;
                }
            }
            else
            {
                // A group prefers nextPosInUnityMapUI and falls back to PosInUnityMapUI when that
                // is null or empty.
                string nextPosInUnityMapUI = data.exploreTogetherDto.nextPosInUnityMapUI;
                string dat1 = string.IsNullOrEmpty(nextPosInUnityMapUI)
                    ? data.exploreTogetherDto.PosInUnityMapUI
                    : nextPosInUnityMapUI;
                Vector2? pos = dat1.ToVector2();
                if (pos != null && placeLevel + 1 <= mapDtos.Count)
                {
                    transform.localPosition = (Vector3)pos * mapDtos[placeLevel].Proportion / mapDtos[0].Proportion;
                }
            }
        }

        private void UpdateTogether()
        {
            togetherObj.SetActive(IsTogether());
            // The count is written for single markers too, but the badge holding it is hidden for
            // them.
            togetherNumObj.text = data.exploreDto.Count.ToString();
        }

        private void UpdateNameTxt()
        {
            // Grouped markers leave both name texts as they are.
            if (!IsTogether()) //不是合体
            {
                nameObj.text = exploreDto.Name;
                nameTextObj.text = exploreDto.Name;
            }
        }

        private void UpdateComplete()
        {
            // Selection is cleared whenever the marker's data is re-applied.
            selectObj.SetActive(false);
            // Thank-you-letter points show a box instead, so the complete and incomplete
            // backgrounds are set only for other single points.
            if (!IsTogether() && NoBoxEvent(exploreDto)) //不是合体
            {
                completeBgObj.SetActive(IsComplete(exploreDto));
                noCompleteBgObj.SetActive(!IsComplete(exploreDto));
            }
        }

        private void UpdateAreaIcon()
        {
            Image img = iconObj;
            if (!IsTogether() && NoBoxEvent(exploreDto))
            {
                // The icon shows only when the point shares its spot with a place of another type
                // (otherPlaceType is not Find).
                img.gameObject.SetActive(IsMerge());
                if (IsMerge())
                {
                    string completeIcon = string.Empty;
                    string noCompleteIcon = string.Empty;
                    // The sprite name comes from otherPlaceType and, for Tenancy and Traffic, from
                    // otherPublicType. Bus reuses the Powercar sprites, Subway reuses the Steamer
                    // sprites, and the default case leaves both names empty.
                    switch (data.otherPlaceType)
                    {
                        case PlaceType.Place:
                            completeIcon = "Tip_Place";
                            noCompleteIcon = "Tip_Place_No";
                            break;
                        case PlaceType.Tenancy:
                            if (data.otherPublicType == PublicPlaceType.PortableBattery)
                            {
                                completeIcon = "Tip_PortableBattery";
                                noCompleteIcon = "Tip_PortableBattery_No";
                            }
                            else if (data.otherPublicType == PublicPlaceType.Pram)
                            {
                                completeIcon = "Tip_Pram";
                                noCompleteIcon = "Tip_Pram_No";
                            }
                            else if (data.otherPublicType == PublicPlaceType.Umbrella)
                            {
                                completeIcon = "Tip_Umbrella";
                                noCompleteIcon = "Tip_Umbrella_No";
                            }
                            else
                            {
                                completeIcon = "Tip_Tenancy";
                                noCompleteIcon = "Tip_Tenancy_No";
                            }
                            break;
                        case PlaceType.Toilet:
                            completeIcon = "Tip_Toilet";
                            noCompleteIcon = "Tip_Toilet_No";
                            break;
                        case PlaceType.Traffic:
                            if (data.otherPublicType == PublicPlaceType.Powercar)
                            {
                                completeIcon = "Tip_Powercar";
                                noCompleteIcon = "Tip_Powercar_No";
                            }
                            else if (data.otherPublicType == PublicPlaceType.Steamer)
                            {
                                completeIcon = "Tip_Steamer";
                                noCompleteIcon = "Tip_Steamer_No";
                            }
                            else if (data.otherPublicType == PublicPlaceType.Bus)
                            {
                                completeIcon = "Tip_Powercar";
                                noCompleteIcon = "Tip_Powercar_No";
                            }
                            else if (data.otherPublicType == PublicPlaceType.Subway)
                            {
                                completeIcon = "Tip_Steamer";
                                noCompleteIcon = "Tip_Steamer_No";
                            }
                            else
                            {
                                completeIcon = "Tip_Traffic";
                                noCompleteIcon = "Tip_Traffic_No";
                            }
                            break;
                        case PlaceType.Photo:
                            completeIcon = "Tip_Photo";
                            noCompleteIcon = "Tip_Photo_No";
                            break;
                        case PlaceType.Online:
                            completeIcon = "Tip_Online";
                            noCompleteIcon = "Tip_Online_No";
                            break;
                        default:
                            break;
                    }
                    // Example: a Toilet overlap on a completed point gets "Tip_Toilet", an
                    // incomplete one gets "Tip_Toilet_No".
                    SetIcon(img, IsComplete(exploreDto) ? completeIcon : noCompleteIcon);
                }
            }
        }

        private void UpdatePopCoverIcon()
        {
            // The pop cover starts hidden; SetPopCoverIcon is the one method here that shows it.
            popCoverObj.SetActive(false);
        }

        /// <summary>
        /// Re-evaluated every frame, so a change in MapService.NearbyExplore or in completion shows
        /// without a new Init.
        /// </summary>
        private void Update()
        {
            if (unKnownObj != null)
            {
                // The unknown object is active only for single markers; SetExploreUnKnownIcon
                // controls whether it is visible by setting its scale.
                unKnownObj.gameObject.SetActive(exploreDto != null);
            }
            // true means the point is not nearby while isAround is set; the point is then drawn as
            // unknown and the box and complete visuals are hidden.
            bool condition = SetExploreUnKnownIcon(exploreDto, unKnownObj);
            // completeObj is still null if the async Init has not reached InitRef yet, so nothing
            // else is touched.
            if (completeObj == null)
            {
                return;
            }
            if (!condition)
            {
                // Same visibility rules as UpdateBox, without changing the box sprite.
                togetherObj.SetActive(IsTogether());
                if (!IsTogether()) //不是合体
                {
                    bool noBox = NoBoxEvent(exploreDto);
                    boxObj.gameObject.SetActive(!noBox);
                    completeObj.gameObject.SetActive(noBox);
                }
                else
                {
                    boxObj.gameObject.SetActive(false);
                    completeObj.gameObject.SetActive(false);
                }
            }
            else
            {
                completeObj.SetActive(false);
                boxObj.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Both handlers are removed before one is added, so repeated Init calls never stack
        /// handlers; removing a delegate that is not attached does nothing.
        /// </summary>
        private void OnClick()
        {
            EventTriggerListener.Get(exploreState).OnClickCallback -= OnExploreStateTogether;
            EventTriggerListener.Get(exploreState).OnClickCallback -= OnExploreState;
            if (data.exploreTogetherDto != null)
            {
                EventTriggerListener.Get(exploreState).OnClickCallback += OnExploreStateTogether;
            }
            else
            {
                EventTriggerListener.Get(exploreState).OnClickCallback += OnExploreState;
            }
        }

        /// <summary>
        /// Zooms to level nextScaleLvl - 1, which is used as the index into mapDtos. If the group
        /// holds the selected point and that point is incomplete, the zoom centres on it, otherwise
        /// on the group position. Example: position (300,120) with Proportion 1.5 at that level
        /// becomes "200,80".
        /// </summary>
        private void OnExploreStateTogether(GameObject obj)
        {
            if (noneClick) return;
            //点击合体
            int level = data.exploreTogetherDto.nextScaleLvl - 1;
            ExploreDto selectData = null;

            //选中景点
            for (int i = 0; i < data.exploreDto.Count; i++)
            {
                if (selectExploreId == data.exploreDto[i].Id && !data.exploreDto[i].isComplete)
                {
                    selectData = data.exploreDto[i];
                    break;
                }
            }

            if (selectData == null)
            {
                string nextPosInUnityMapUI = data.exploreTogetherDto.nextPosInUnityMapUI;
                string dat1 = string.IsNullOrEmpty(nextPosInUnityMapUI)
                    ? data.exploreTogetherDto.PosInUnityMapUI
                    : nextPosInUnityMapUI;
                Vector2? pos = dat1.ToVector2();
                dat1 = $"{pos.Value.x / mapDtos[level].Proportion},{pos.Value.y / mapDtos[level].Proportion}"; //点击后的地图上的位置
                mapControl.OnChangeScaleSlerp(level, dat1, PlaceType.Find, null);
            }else
            {
                Vector2? pos = selectData.PosInUnityMapUI.ToVector2();
                string args2 = $"{pos.Value.x / mapDtos[level].Proportion},{pos.Value.y / mapDtos[level].Proportion}";
                mapControl.OnChangeScaleSlerp(level, args2, PlaceType.Find, null);
                    // Hides the pop cover only when zooming to the selected point.
                    popCoverObj.SetActive(false);
            }
        }

        /// <summary>
        /// Only publishes the event; the selection and zoom happen in ClickEvent, which this marker
        /// also receives.
        /// </summary>
        private void OnExploreState(GameObject obj)
        {
            MessageBrokerExtensions.Singer.PublishEvent(clickExplorEvent);
        }

        /// <summary>
        /// Does nothing while the point is drawn as unknown. Otherwise it shows the selection frame
        /// for non-letter points, then zooms at the current map level using the raw PosInUnityMapUI
        /// coordinates.
        /// </summary>
        private void ClickExplore()
        {
            if (noneClick) return;
            //点击未合体
            bool condition = SetExploreUnKnownIcon(exploreDto, unKnownObj);
            if (!condition)
            {
                if (!IsTogether() && NoBoxEvent(exploreDto)) //不是合体
                {
                    selectObj.SetActive(true);
                }

                int level = MapService.Instance.curMapLevel;
                Vector2? pos = data.exploreDto[0].PosInUnityMapUI.ToVector2();
                string args = $"{pos.Value.x},{pos.Value.y}";
                // Tapping the point that is already selected and incomplete keeps the selection
                // but skips the zoom.
                if (selectExploreId == data.exploreDto[0].Id && !data.exploreDto[0].isComplete)
                {
                    return;
                }
           
                mapControl.OnChangeScaleSlerp(level, args, PlaceType.Find, data.exploreDto[0], data);
            }
        }

        /// <summary>
        /// Runs on every other marker on the route when one point is tapped, hiding this marker's
        /// selection frame unless it is drawn as unknown.
        /// </summary>
        private void ClickImExplore()
        {
            if (noneClick) return;
            //点击未合体
            bool condition = SetExploreUnKnownIcon(exploreDto, unKnownObj);
            if (!condition)
            {
                if (!IsTogether() && NoBoxEvent(exploreDto)) //不是合体
                {
                    selectObj.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Builds a sprite name from type, subtype and a "2"/"1" suffix for complete or incomplete.
        /// Example: an Important point with SubType 2, complete, gets "Explore_Culture_2". A
        /// non-Important point gets a name only for SubType 1.
        /// </summary>
        private void SetExploreIcon(ExploreDto data, Image img, bool complete)
        {
            string sValue = complete ? "2" : "1";
            string dMsg = string.Empty;
            if (data.Type == ExploreType.Important)
            {
                if (data.SubType == 1)
                {
                    dMsg = "Explore_Person_" + sValue;
                }
                else if (data.SubType == 2)
                {
                    dMsg = "Explore_Culture_" + sValue;
                }
                else
                {
                    dMsg = "Explore_Tape_" + sValue;
                }
            }
            else
            {
                if (data.SubType == 1)
                {
                    dMsg = "Explore_History_" + sValue;
                }
            }
            SetIcon(img, dMsg);
        }

        /// <summary>
        /// Reads the fields exploreDto, unKnownObj and completeObj for its null test. It hides the
        /// icon by setting its scale to zero rather than deactivating it, and it returns false
        /// whenever isAround is false or a field is null.
        /// </summary>
        private bool SetExploreUnKnownIcon(ExploreDto data, Image img)
        {
            if (exploreDto != null && unKnownObj != null && completeObj != null)
            {
                bool isNear = MapService.Instance.NearbyExplore(data);
                bool isActive = !isNear && isAround;
                if (isActive)
                {
                    img.transform.localScale = Vector3.one;
                }
                else
                {
                    img.transform.localScale = Vector3.zero;
                }

                return !isNear && isAround;
            }
            return false;
        }

        /// <summary>
        /// Hides the icon for thank-you-letter points and shows it for all others, returning
        /// whether it is shown.
        /// </summary>
        private bool IconActice(ExploreDto data, Image img)
        {
            if (data.Type == ExploreType.Normal && data.SubType == (int)ExploreNormalType.ThankYouLetter)
            {
                img.gameObject.SetActive(false);
                return false;
            }
            img.gameObject.SetActive(true);
            return true;
        }

        private bool IsTogether()
        {
            return data.exploreTogetherDto != null;
        }

        /// <summary>
        /// False only for Normal points of subtype ThankYouLetter; those points are drawn as a box.
        /// </summary>
        private static bool NoBoxEvent(ExploreDto exploreDto)
        {
            return !(exploreDto.Type == ExploreType.Normal && exploreDto.SubType == (int)ExploreNormalType.ThankYouLetter);
        }

        private bool IsComplete(ExploreDto exploreDto)
        {
            return exploreDto.isComplete;
        }

        private bool IsMerge()
        {
            return data.otherPlaceType != PlaceType.Find;
        }

        /// <summary>
        /// True when the point is the selected one and still incomplete.
        /// </summary>
        private bool SelectExploreComplete(ExploreDto exploreDto)
        {
            return !exploreDto.isComplete && selectExploreId == exploreDto.Id;
        }

        /// <summary>
        /// Reports whether the pop cover is showing; valid only after InitRef has run.
        /// </summary>
        public bool PopCoverObjActice()
        {
            return popCoverObj.activeSelf;
        }

        /// <summary>
        /// Shows the cover, starts its wobble, then sets the sprite on the cover's second child
        /// (index 1) from type and subtype; non-Important points other than SubType 1 get the box
        /// sprite.
        /// </summary>
        public void SetPopCoverIcon(ExploreDto data)
        {
            popCoverObj.SetActive(true);
            DoSequence();
            Image img = popCoverObj.transform.GetChild(1).GetComponent<Image>();
            if (data.Type == ExploreType.Important)
            {
                if (data.SubType == 1)
                {
                    SetIcon(img, "PopCover_Person");
                }
                else if (data.SubType == 2)
                {
                    SetIcon(img, "PopCover_Culture");
                }
                else
                {
                    SetIcon(img, "PopCover_Tape");
                }
            }
            else
            {
                if (data.SubType == 1)
                {
                    SetIcon(img, "PopCover_History");
                }
                else
                {
                    SetIcon(img, "PopCover_Box");
                }
            }
            img.SetNativeSize();
        }

        /// <summary>
        /// Returns any earlier timer first so wobbles never overlap. The completion callback calls
        /// ResetPlay, so the timer keeps cycling until OnDestroy returns it.
        /// </summary>
        private void DoSequence()
        {
            if (timer != null)
            {
                TimerService.Instance.ReturnTimer(timer);
                timer = null;
            }
            timer = TimerService.Instance.BorrowTimer(1.2f, 5);
            timer.onTimer += OnTimer;
            timer.onTimerComplete += () =>
            {
                if (timer != null)
                {
                    timer.ResetPlay();
                }
            };
            timer.Play();
        }

        /// <summary>
        /// Plays a rotation of +15° over 0.3s, then -15° over 0.6s, then back to 0 over 0.3s, 1.2s
        /// in all, but only while timer.count is at most 3.
        /// </summary>
        private void OnTimer()
        {
            if (timer.count <= 3 && popCoverObj != null)
            {
                Sequence mySequence = DOTween.Sequence();
                mySequence.Append(popCoverObj.transform.DORotateQuaternion(Quaternion.Euler(0, 0, 15), 0.3f))
                    .Append(popCoverObj.transform.DORotateQuaternion(Quaternion.Euler(0, 0, -15), 0.6f))
                    .Append(popCoverObj.transform.DORotateQuaternion(Quaternion.Euler(0, 0, 0), 0.3f));
            }
        }

        /// <summary>
        /// Thank-you-letter points show the box sprite (BoxComplete or BoxNoComplete) and hide the
        /// complete marker; other single points do the reverse, and groups hide both.
        /// </summary>
        private void UpdateBox()
        {
            if (!IsTogether())
            {
                bool noBox = NoBoxEvent(exploreDto);
                boxObj.gameObject.SetActive(!noBox);
                completeObj.gameObject.SetActive(noBox);
                if (!noBox)
                {
                    SetIcon(boxObj, IsComplete(exploreDto) ? "BoxComplete" : "BoxNoComplete");
                }
            }
            else
            {
                boxObj.gameObject.SetActive(false);
                completeObj.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Same search as OnExploreStateTogether: true when the group holds the selected point and
        /// that point is incomplete.
        /// </summary>
        private bool TogetherHasComplete()
        {
            bool isCom = false;
            for (int i = 0; i < data.exploreDto.Count; i++)
            {
                if (selectExploreId == data.exploreDto[i].Id && !data.exploreDto[i].isComplete)
                {
                    isCom = true;
                    return isCom;
                }
            }
            return isCom;
        }
    }

    /// <summary>
    /// Marker for places, following the same Init → CreateState → InitRef → InitData order. A tap
    /// calls mapControl directly with PlaceType.Place and no message broker, and placeType is
    /// always Place.
    /// </summary>
    public class ItemPlace : ItemPointBase
    {
        private MapControl mapControl;
        private PlaceItem data;
        private GameObject placeState;
        private List<global::TaldeTec.MapDto> mapDtos;
        private int placeLevel;

        private Text nameObj;
        private Text nameTextObj;
        private GameObject togetherObj;
        private Text togetherNumObj;
        private Image noCompleteObj;
        private Image completeObj;
        private GameObject exploreEffectObj;
        private GameObject popCoverObj;
        private GameObject unKnownObj;

        public async void Init(MapControl mapControl, PlaceItem data, List<global::TaldeTec.MapDto> mapDtos, int placeLevel)
        {
            placeType = PlaceType.Place;
            this.mapControl = mapControl;
            this.data = data;
            this.mapDtos = mapDtos;
            this.placeLevel = placeLevel;

            // The state object is created only on the first Init and reused after that.
            if (placeState == null)
            {
                placeState = await CreateState();
            }

            InitRef();

            InitData();
        }

        protected override void OnDestroy()
        {
            // Calls the base cleanup first, then removes the handler OnClick attached, chosen by
            // the same group test.
            base.OnDestroy();
            if (placeState != null)
            {
                if (data.placeTogetherDto != null)
                {
                    EventTriggerListener.Get(placeState).OnClickCallback -= OnPlaceStateTogether;
                }
                else
                {
                    EventTriggerListener.Get(placeState).OnClickCallback -= OnPlaceState;
                }
            }
        }

        public void InitRef()
        {
            // Caches the name texts, the group badge and count, and the complete image from the
            // state's GameObjectRef.
            GameObjectRef objRefs = placeState.GetComponent<GameObjectRef>();

            nameObj = objRefs["Name"].GetComponent<Text>();
            nameTextObj = objRefs["NameText"].GetComponent<Text>();
            togetherObj = objRefs["Together"];
            togetherNumObj = objRefs["TogetherNum"].GetComponent<Text>();
            completeObj = objRefs["Complete"].GetComponent<Image>();
        }

        public void InitData()
        {
            // UpdateTogether runs before UpdatePos; UpdatePos also writes the group count.
            UpdateTogether();
            UpdatePos();
            UpdateNameTxt();
            OnClick();
        }

        /// <summary>
        /// Both handlers are removed before one is added, so calling Init again never leaves two
        /// handlers attached.
        /// </summary>
        private void OnClick()
        {
            EventTriggerListener.Get(placeState).OnClickCallback -= OnPlaceStateTogether;
            EventTriggerListener.Get(placeState).OnClickCallback -= OnPlaceState;
            if (data.placeTogetherDto != null)
            {
                EventTriggerListener.Get(placeState).OnClickCallback += OnPlaceStateTogether;
            }
            else
            {
                EventTriggerListener.Get(placeState).OnClickCallback += OnPlaceState;
            }
        }

        /// <summary>
        /// Zooms to level nextScaleLvl - 1, passing the group position string unchanged, with
        /// nextPosInUnityMapUI preferred when it is non-empty.
        /// </summary>
        private void OnPlaceStateTogether(GameObject obj)
        {
            if (noneClick) return;
            //点击合体
            int level = data.placeTogetherDto.nextScaleLvl - 1;
            string nextPosInUnityMapUI = data.placeTogetherDto.nextPosInUnityMapUI;
            string args = string.IsNullOrEmpty(nextPosInUnityMapUI)
                    ? data.placeTogetherDto.PosInUnityMapUI
                    : nextPosInUnityMapUI;
            mapControl.OnChangeScaleSlerp(level, args, PlaceType.Place, null);
        }

        /// <summary>
        /// Zooms at the current map level to the first place, passing that place along.
        /// </summary>
        private void OnPlaceState(GameObject obj)
        {
            if (noneClick) return;
            int level = MapService.Instance.curMapLevel;
            mapControl.OnChangeScaleSlerp(level, data.placeDto[0].PosInUnityMapUI, PlaceType.Place, data.placeDto[0]);
        }

        /// <summary>
        /// Scales positions by mapDtos[placeLevel].Proportion / mapDtos[0].Proportion, like
        /// ItemExplore; placeLevel must be a valid index into mapDtos.
        /// </summary>
        private void UpdatePos()
        {
            if (IsTogether())
            {
                togetherNumObj.text = data.placeDto.Count.ToString();
                string nextPosInUnityMapUI = data.placeTogetherDto.nextPosInUnityMapUI;
                string dat1;
                dat1 = string.IsNullOrEmpty(nextPosInUnityMapUI)
                    ? data.placeTogetherDto.PosInUnityMapUI
                    : nextPosInUnityMapUI;
                Vector2? pos = dat1.ToVector2();
                if (pos != null)
                {
                    transform.localPosition = (Vector3)pos * mapDtos[placeLevel].Proportion / mapDtos[0].Proportion;
                }
            }
            else
            {
                PlaceDto data1 = data.placeDto[0];
                Vector2? pos = data1.PosInUnityMapUI.ToVector2();
                if (pos != null)
                {
                    transform.localPosition = (Vector3)pos * mapDtos[placeLevel].Proportion / mapDtos[0].Proportion;
                }
            }
        }

        /// <summary>
        /// Single markers show the first place's name; groups show the group's name.
        /// </summary>
        private void UpdateNameTxt()
        {
            if (!IsTogether())
            {
                PlaceDto data1 = data.placeDto[0];
                nameObj.text = data1.Name;
                nameTextObj.text = data1.Name;
            }
            else
            {
                nameObj.text = data.placeTogetherDto.Name;
                nameTextObj.text = data.placeTogetherDto.Name;
            }
        }

        //itemPlace显示
        private void UpdateTogether()
        {
            // A group shows the count badge and hides the complete image; a single place does the
            // reverse.
            togetherObj.gameObject.SetActive(IsTogether());
            completeObj.gameObject.SetActive(!IsTogether());
        }

        private bool IsTogether()
        {
            return data.placeTogetherDto != null;
        }
    }
}
