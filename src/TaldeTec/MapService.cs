/*
 * Turns the user's GPS fix into a Unity map position and watches for the moment the user comes
 * within reach of a place or an unfinished explore point, raising change events when that happens.
 * Setup stores the singleton and creates the candidate dictionaries. Loaded subscribes to network,
 * map-area and login events and starts GPS. InitMap fetches map and place data and registers each
 * map's two reference location/pixel pairs with UnityMapPosService, which Update then uses for the
 * conversion. Update rescans places and explores only after mapDtos exists and the map position
 * has changed, and explores are scanned only once InitExploreDto has filled mExploreDto.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using uFrame.IOC;
using FensaBex.Common;
using FensaBex.TaldeTec;

namespace TaldeTec
{
    public class MapService : MapServiceBase
    {
        [Inject]
        public MapInfoService MapInfoService { get; set; }
        [Inject]
        public LBSService LBSService { get; set; }
        [Inject]
        public RouteService RouteService { get; set; }
        [Inject]
        public PlaceService PlaceService { get; set; }
        [Inject]
        public PublicPlaceService PublicPlaceService { get; set; }
        public static MapService Instance;
        /// <summary>
        /// Indexes mapDtos in IsUserPosInArea, so it must stay below mapDtos.Count once maps are
        /// loaded.
        /// </summary>
        public int curMapLevel;//当前地图层级，决定如何计算地理位置。
        private Vector2 mMapSize;
        public Vector2 UserMapPos { get; private set; } //用户在unity地图上的位置
        /// <summary>
        /// Starts far from any realistic position, so the first computed UserMapPos counts as a
        /// change and triggers a scan.
        /// </summary>
        private Vector2 preUserMapPos = new Vector2(-100000, -100000);
        /// <summary>
        /// Set only at the end of Loaded, so Update does no arrival scans before GPS is started and
        /// the events are subscribed.
        /// </summary>
        private bool isLoaded = false;

        public List<MapDto> mapDtos;
        /// <summary>
        /// Overwritten by SetMapAreaEvent just before InitMap reruns.
        /// </summary>
        public int curMapAreaId = 1;
        public List<PlaceDto> placeDtos;
        public List<ExploreDto> mExploreDto;

        #region 到达景点
        /// <summary>
        /// Compared against DistanceLocation results, so a place counts as reached only when
        /// strictly under 15.
        /// </summary>
        private const float ArriveMinDis = 15;//何时视为到达某个景点
        public float curScale = 1;
        //记录当前位置状态
        private int arrivePlaceId = -1;
        public int ArrivePlaceId
        {
            get { return arrivePlaceId; }
            set { arrivePlaceId = value; }
        }

        /// <summary>
        /// Rebuilt on every ArrivePlace call and holds only places closer than ArriveMinDis, each
        /// with its distance.
        /// </summary>
        private Dictionary<PlaceDto, float> minDisPossByPlace;//景点
        /// <summary>
        /// Arguments are (previous id, new id), with -1 for none.
        /// </summary>
        public event Action<int, int> OnStayPlaceChanged;

        #endregion

        #region 到达探索
        //记录当前位置状态
        private int arriveExploreId = -1;
        public int ArriveExploreId
        {
            get { return arriveExploreId; }
            set { arriveExploreId = value; }
        }

        private const float ExploreMinDis = 25;//何时视为到达某个探索
        private Dictionary<ExploreDto, float> minDisPossByExplore;//探索
        public event Action<int, int> OnStayExploreChanged;
        private const float STANDE_EXPLORE_AROUND = 500;//用于距离遍历优化
        private const float EX_EXPLORE_AROUND = 1000;//用于距离遍历优化
        /// <summary>
        /// NearbyAround sets this to 500 if any explore, completed or not, lies under 500, and
        /// otherwise widens it to 1000. NearbyExplore tests against it.
        /// </summary>
        float exploreAround = STANDE_EXPLORE_AROUND;//初始化为基准值
        #endregion

        public override void Setup()
        {
            base.Setup();
            Instance = this;
            Input.compass.enabled = true;
            minDisPossByExplore = new Dictionary<ExploreDto, float>();
            minDisPossByPlace = new Dictionary<PlaceDto, float>();
        }

        public override void Loaded()
        {
            base.Loaded();
            // Maps are loaded or reloaded only when a network check succeeds; a failed check
            // leaves the current mapDtos in place.
            OnEvent<CheckNetworkEvent>().Subscribe(p =>
            {
                if (p.IsOK)
                    InitMap();
            });
            OnEvent<SetMapAreaEvent>().Subscribe(p =>
            {
                curMapAreaId = p.MapAreaId;
                InitMap();
            });
            OnEvent<LoginEvent>().Subscribe(p =>
            {
                // Resetting both ids means the next scan reports a fresh arrival coming from -1.
                arriveExploreId = -1;
                arrivePlaceId = -1;
            });

            this.LBSService.StartGps();
            isLoaded = true;
        }

        DateTime preTime = DateTime.Now;

        void Update()
        {
            // No conversion or arrival checks happen until InitMap has stored mapDtos.
            if (this.LBSService == null || mapDtos == null)
                return;

            var time = DateTime.Now;
            if ((time - preTime).Ticks / 1000 <= Time.deltaTime)//每帧执行
                return;

            var userPos = LBSService.GetLastLocationInfo();
            // Passes userPos.y and then userPos.x at level 0, using the reference points that
            // InitMap registered.
            UserMapPos = UnityMapPosService.Instance.GetUnityMapPos(0, userPos.y, userPos.x);

            if (isLoaded)
            {
                // Scanning only on movement keeps the arrival checks from repeating while the user
                // stands still.
                if (preUserMapPos != UserMapPos)//遍历
                {
                    if (placeDtos != null)
                        CheckArrivePlaceAsync();

                    if (mExploreDto != null)
                        CheckArriveExploreAsync();
                }
            }
            preUserMapPos = UserMapPos;
            preTime = DateTime.Now;
        }

        private async void InitMap()
        {
            //服务器提供mapId
            mapDtos = await MapInfoService.GetMapInfos();

            // Places and public places are fetched even if the map infos come back null.
            placeDtos = await PlaceService.GetAllPlaces(true);
            await PublicPlaceService.GetPublicPlaces(false);
            if (mapDtos == null)
                return;
            // Clears earlier reference points so that a reload after a map-area change does not
            // mix old and new maps.
            UnityMapPosService.Instance.ResetLocationInfos();

            for (int i = 0; i < mapDtos.Count; i++)
            {
                RefLocInfos refLocInfos = new RefLocInfos(
                  new RefLoc(mapDtos[i].ReferenceLoc1, mapDtos[i].ReferencePixel1),
                  new RefLoc(mapDtos[i].ReferenceLoc2, mapDtos[i].ReferencePixel2));
                UnityMapPosService.Instance.AddLocationInfos(refLocInfos);
            }
        }

        /// <summary>
        /// Route 0 explores are placed before the route's own, and a null result from either is
        /// skipped. The list is replaced with an empty one first, so Update can scan a partial list
        /// while the awaits are pending.
        /// </summary>
        public async void InitExploreDto(int routeId)
        {
            mExploreDto = new List<ExploreDto>();
            List<ExploreDto> mParkExploreDto = await RouteService.GetRouteExploreByIdAsync(0);

            if (mParkExploreDto != null)
                mExploreDto.AddRange(mParkExploreDto);

            List<ExploreDto> exploreDto = await RouteService.GetRouteExploreByIdAsync(routeId);

            if (exploreDto != null)
                mExploreDto.AddRange(exploreDto);
        }

        private int GetIdByPlaceId(int PlaceId)
        {
            foreach (var item in placeDtos)
            {
                if (item.Id == PlaceId)
                    return item.Id;
            }
            return -1;
        }

        /// <summary>
        /// Returns the id of the nearest place under ArriveMinDis, or -1. Example: A at 12 and B at
        /// 8 both qualify, the minimum search picks B, and B.Id is returned.
        /// </summary>
        private int ArrivePlace(Vector2 userPosOnUnityMap)
        {
            if (!IsUserPosInArea())
                return -1;

            int arriveId = -1;
            minDisPossByPlace.Clear();
            if (placeDtos == null)
                return -1;
            foreach (var itemLoc in placeDtos)
            {
                int dis = DistanceLocation(0, itemLoc.PosInUnityMapUI.ToVector2().Value);
                if (dis < ArriveMinDis && !minDisPossByPlace.ContainsKey(itemLoc))
                {
                    minDisPossByPlace.Add(itemLoc, dis);
                }
            }

            //查找与路径点距离最近的点
            float min = 1000000;
            PlaceDto result = new PlaceDto();
            if (minDisPossByPlace.Count > 0)
            {
                foreach (var item in minDisPossByPlace)
                {
                    if (item.Value < min)
                    {
                        min = item.Value;
                        result = item.Key;
                    }
                }
                // A chosen place whose Id is 0 is treated like no arrival and gives -1.
                if (result.Id != 0)
                {
                    arriveId = result.Id;
                }
            }
            return arriveId;


        }

        /// <summary>
        /// Applies the same nearest-candidate selection to the unfinished explores that
        /// NearbyAround collects under ExploreMinDis.
        /// </summary>
        private int HadExplore(Vector2 userPosOnUnityMap)
        {
            if (!IsUserPosInArea())
                return -1;

            minDisPossByExplore.Clear();
            if (mExploreDto == null)
                return -1;

            NearbyAround();
            //查找与路径点距离最近的点
            float min = 1000000;
            ExploreDto result = null;
            if (minDisPossByExplore.Count > 0)
            {
                foreach (var item in minDisPossByExplore)
                {
                    if (item.Value < min)
                    {
                        min = item.Value;
                        result = item.Key;
                    }
                }
            }
            if (result != null)
                return result.Id;
            return -1;
        }

        private void CheckArrivePlaceAsync()
        {
            int currArriveId = ArrivePlace(UserMapPos);

            // Fires once per change, so walking directly from one place into another gives a
            // single event carrying both ids.
            if (currArriveId != ArrivePlaceId)//到达景点（离开上个)
            {
                if (OnStayPlaceChanged != null)
                    OnStayPlaceChanged(ArrivePlaceId, currArriveId);
                Debug.Log($"离开景点ID = {ArrivePlaceId}, 到达景点ID = {currArriveId}");

                // This route event is published for places only, not for explores.
                UserEnterRouteEvent userEnterRouteEvent = new UserEnterRouteEvent();
                userEnterRouteEvent.LeaveId = ArrivePlaceId;
                userEnterRouteEvent.ArriveId = currArriveId;
                Publish(userEnterRouteEvent);
                // Assigned after notifying, so OnStayPlaceChanged handlers that read ArrivePlaceId
                // still see the old value.
                ArrivePlaceId = currArriveId;
            }
        }

        private void CheckArriveExploreAsync()
        {
            int currArriveId = HadExplore(UserMapPos);
            if (currArriveId != ArriveExploreId)//到达景点（离开上个)
            {
                if (OnStayExploreChanged != null)
                    OnStayExploreChanged(ArriveExploreId, currArriveId);
                Debug.Log($"离开探索ID = {ArriveExploreId}, 到达探索ID = {currArriveId}");

                ArriveExploreId = currArriveId;

            }
        }

        private void NearbyAround()
        {
            bool isNearby = false;
            minDisPossByExplore.Clear();
            foreach (var itemLoc in mExploreDto)
            {
                int dis = DistanceLocation(0, itemLoc.PosInUnityMapUI);
                if (dis < STANDE_EXPLORE_AROUND)
                    isNearby = true;

                // Completed explores still count toward the nearby radius above but are never
                // arrival candidates.
                if (itemLoc.isComplete)
                    continue;

                if (dis < ExploreMinDis && !minDisPossByExplore.ContainsKey(itemLoc))
                {
                    minDisPossByExplore.Add(itemLoc, dis);
                }

            }
            exploreAround = isNearby ? STANDE_EXPLORE_AROUND : EX_EXPLORE_AROUND;
        }

        public bool NearbyExplore(ExploreDto dto)
        {
            int dis = DistanceLocation(0, dto.PosInUnityMapUI);
            // The -1 returned for a user outside the map yields false.
            if (dis < exploreAround && dis != -1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //判断玩家是否在地图内
        public bool IsUserPosInArea()
        {
            // Checks absolute coordinates against the map's pixel width and height, so the area is
            // symmetric about the origin; with width 800, x from -800 to 800 passes.
            mMapSize = new Vector2(mapDtos[curMapLevel].PixelWidth, mapDtos[curMapLevel].PixelHeight);

            bool isInArea_X = (Mathf.Abs(UserMapPos.x) <= mMapSize.x);
            bool isInArea_Y = (Mathf.Abs(UserMapPos.y) <= mMapSize.y);
            return isInArea_X && isInArea_Y;
        }

        //获取当前位置至某个点的距离 m
        public int DistanceLocation(int lvl, string locStr)
        {

            if (!IsUserPosInArea())
                return -1;

            float dis = 0f;
            // If ToVector2 returns null, reading .Value throws.
            Vector2? loc = locStr.ToVector2();

            float num_X = Mathf.Abs(UserMapPos.x - loc.Value.x);
            float num_Y = Mathf.Abs(UserMapPos.y - loc.Value.y);
            dis = Mathf.Sqrt(num_X * num_X + num_Y * num_Y);

            float output = dis * 50 / 81;//参数
            return (int)(output);
        }

        //获取某点至某个点的距离 m
        public int DistanceLocation(Vector2 from, string locStr)
        {
            Vector2 loc = locStr.ToVector2().Value;
            float output = Vector2.Distance(from, loc) * 50 / 81;//参数
            return (int)(output);
        }

        public int DistanceLocation(int lvl, Vector2 loc)
        {

            // Returns 0 rather than -1 when the user is outside the map.
            if (!IsUserPosInArea())
                return 0;

            float dis = 0f;

            float num_X = Mathf.Abs(UserMapPos.x - loc.x);
            float num_Y = Mathf.Abs(UserMapPos.y - loc.y);
            dis = Mathf.Sqrt(num_X * num_X + num_Y * num_Y);

            float output = dis * 50 / 81;//参数
            return (int)(output);
        }
    }
}
