/*
 * Wraps the server's route and explore endpoints for the game client. Most methods build query
 * parameters, await RestService.Get or Post, and return the payload, or null, false or 0 when
 * Success is false. Four results are cached on this instance and never cleared by this code: the
 * full route list, the full explore list, per-area route lists, and per-area, per-route explore
 * items. The main route id lives in SettingService.MainRouteId. It is reset to DefualtRouteId at
 * Setup and on SetRouteIdDefaultEvent, and overwritten by GetMainRouteIdNew and by a successful
 * SetMainRoute.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UniRx;
using UnityEngine;

namespace TaldeTec
{
    public class RouteService : uFrame.Kernel.SystemService
    {
    	[uFrame.IOC.Inject]
        public RestService RestService { get; set; }
    	[uFrame.IOC.Inject]
        public SettingService SettingService;
        [uFrame.IOC.Inject]
        public MapAreaService MapAreaService { get; set; }
        /// <summary>
        /// Assigned in Setup, so it stays null until Setup has run; if several instances run Setup,
        /// the last one is kept.
        /// </summary>
        public static RouteService Instance;
        /// <summary>
        /// Used as the main route id when the stored id is 0, when the server cannot supply one,
        /// and on every Setup or SetRouteIdDefaultEvent.
        /// </summary>
        const int DefualtRouteId = 1;

        /// <summary>
        /// 全部探线动态填充
        /// </summary>
        private List<ExploreDto> _allExplore = null;

        /// <summary>
        /// 路线列表动态填充
        /// </summary>
        private List<RouteDto> _allRoute = null;
        /// <summary>
        /// 动态填充
        /// </summary>
        private readonly Dictionary<int, List<RouteDto>> _areaRouteMap =
            new Dictionary<int, List<RouteDto>>();
        /// <summary>
        /// 动态填充
        /// </summary>
        private readonly Dictionary<int, Dictionary<int, List<ExploreItemDto>>> _areaExploreMap =
            new Dictionary<int, Dictionary<int, List<ExploreItemDto>>>();

        public override void Setup()
        {
            base.Setup();
            // Instance is assigned before the subscription and the reset, so handlers triggered
            // from them can already reach this service statically.
            Instance = this;
            // Every SetRouteIdDefaultEvent forces MainRouteId back to DefualtRouteId, discarding
            // any id chosen through SetMainRoute or GetMainRouteIdNew.
            this.OnEvent<SetRouteIdDefaultEvent>().Subscribe((p) =>
            {
                SetRouteDetfault();
            });
            SetRouteDetfault();
        }

        /// <summary>
        /// 通过区域获取路线列表
        /// </summary>
        /// <returns></returns>
        public async Task<List<RouteDto>> GetMainAreaRoute()
        {
            int mainAreaId = this.SettingService.MainAreaId;
            // Caches per main area id. The first call for an area awaits
            // MapAreaService.GetAllRoute and stores whatever it returns, so a null result is also
            // kept and returned on later calls for that area.
            if (!_areaRouteMap.ContainsKey(mainAreaId))
            {
                List<RouteDto> areaAllRoute = await MapAreaService.GetAllRoute();
                // Re-checked after the await because another call for the same area may have
                // filled the entry while this one waited; Dictionary.Add would throw on the
                // duplicate key.
                if (!_areaRouteMap.ContainsKey(mainAreaId))
                {
                    _areaRouteMap.Add(mainAreaId, areaAllRoute);
                }
            }
            return _areaRouteMap[mainAreaId];
        }


        public async Task<RouteDto> GetRouteById(int routeId)
        {
            // The full route list is fetched once. A failed request leaves _allRoute null, so the
            // next call tries again.
            if (_allRoute == null)
            {
                AbpRestResult<List<RouteDto>> get_routes_result = await RestService.Get<List<RouteDto>>("/services/app/Route/GetAllRoutes");
                if (get_routes_result.Success)
                {
                    _allRoute = get_routes_result.Result;
                };

            }

            if (_allRoute == null)
            {
                return null;
            }

            // Linear search by Id where the first match wins. An id not in the list returns null.
            for (int i = 0; i < _allRoute.Count; i++)
            {
                if (_allRoute[i].Id == routeId)
                {
                    return _allRoute[i];
                }
            }
            return null;
        }

        public async Task<RouteDto> GetMainRoute()
        {
            // GetMainRouteIdNew also stores the id in SettingService. If that request fails, route
            // id 1 is looked up in the cached list instead.
            int routeId = await GetMainRouteIdNew();
            RouteDto mainRoute = await GetRouteById(routeId);
            return mainRoute;
        }

        public async Task<string> GetMainRouteName()
        {
            RouteDto route = await GetMainRoute();
            // GetMainRoute returns null when no cached route has that id, and the name is then
            // null.
            return route?.Name;
        }

        public int GetMainRouteId()
        {
            // Synchronous variant that only reads SettingService, treating 0 as unset. Example: a
            // stored 0 is replaced by 1, written back, and 1 is returned.
            if (SettingService.MainRouteId == 0)
            {
                SettingService.MainRouteId = DefualtRouteId;
            }
            return SettingService.MainRouteId;
        }

        /// <summary>
        /// 获取链接异步获取路线ID
        /// </summary>
        /// <returns></returns>
        public async Task<int> GetMainRouteIdNew()
        {
            Dictionary<string, string> pars = new Dictionary<string, string>();
            pars.Add("areaId", SettingService.MainAreaId.ToString());
            // The id depends on the current main area.
            AbpRestResult<int> result = await RestService.Get<int>("/services/app/Route/GetMainpageRouteIdAsync", pars);
            // On failure the payload is replaced by DefualtRouteId. The value is stored either
            // way, so a failed call replaces a previously chosen route with 1.
            if (!result.Success)
            {
                result.Result = DefualtRouteId;
            }
            SettingService.MainRouteId = result.Result;
            return result.Result;

        }

        void SetRouteDetfault()
        {
            SettingService.MainRouteId = DefualtRouteId;
        }
        /// <summary>
        /// 设置首页路线 Route/SetMainpageRouteIdAsync
        /// </summary>
        /// <param name="routeId"></param>
        /// <returns></returns>
        public async Task<bool> SetMainRoute(int routeId)
        {
            // Area and route ids travel in the query string. The local MainRouteId changes only
            // when the server reports success; a failure leaves the setting as it was.
            AbpRestResult<Task> result = await RestService.Post<Task>($"/services/app/Route/SetMainpageRouteIdAsync?areaId={SettingService.MainAreaId}&routeId={routeId}");
            if (result.Success)
            {
                SettingService.MainRouteId = routeId;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取所有探线
        /// </summary>
        /// <returns></returns>
        public async Task<List<ExploreDto>> GetAllExplore()
        {
            // No caching here: each call hits the server. GetLocalExploreById keeps the result in
            // _allExplore, while GetMinExplore calls this afresh every time.
            AbpRestResult<List<ExploreDto>> get_explores_result = await RestService.Get<List<ExploreDto>>("/services/app/Route/GetExplores");
            if (!get_explores_result.Success)
            {
                return null;
            }
            return get_explores_result.Result;
        }

        /// <summary>
        /// 获取当前区域探线信息
        /// </summary>
        /// <returns></returns>
        public async Task<List<ExploreDto>> GetAllExploreByArea()
        {
            Dictionary<string, string> pars = new Dictionary<string, string>();
            pars.Add("mapAreaId", SettingService.MainAreaId.ToString());
            // Same endpoint and parameter as GetExploreByBox, but the list is returned unfiltered.
            AbpRestResult<List<ExploreDto>> restResult = await RestService.Get<List<ExploreDto>>("/services/app/MapArea/GetMapAreaExplore", pars);
            if (!restResult.Success)
            {
                return null;
            }
            return restResult.Result;

        }

        public async Task<List<ExploreDto>> GetExploreByBox()
        {
            // Result list for explores whose IsBox is set. A failed request returns null, while a
            // successful one with no box explores returns this empty list.
            List<ExploreDto> boxList = new List<ExploreDto>();

            Dictionary<string, string> pars = new Dictionary<string, string>();
            pars.Add("mapAreaId", SettingService.MainAreaId.ToString());

            AbpRestResult<List<ExploreDto>> restResult = await RestService.Get<List<ExploreDto>>("/services/app/MapArea/GetMapAreaExplore", pars);
            if (!restResult.Success)
            {
                return null;
            }
            List<ExploreDto> dtos = restResult.Result;
            for (int i = 0; i < dtos.Count; i++)
            {
                if (dtos[i].IsBox)
                {
                    boxList.Add(dtos[i]);
                }
            }
            return boxList;
        }
        /// <summary>
        /// 通过ID获取探线信息
        /// </summary>
        /// <param name="exploreId"></param>
        /// <returns></returns>
        public async Task<ExploreDto> GetExploreById(int exploreId)
        {
            Dictionary<string, string> pars = new Dictionary<string, string>();
            pars.Add("exploreId", exploreId.ToString());

            AbpRestResult<ExploreDto> restResult = await RestService.Get<ExploreDto>("/services/app/Route/GetExploreById", pars);
            if (!restResult.Success)
            {
                return null;
            }
            return restResult.Result;
        }
        /// <summary>
        /// 根据线路id获取探线信息
        /// </summary>
        /// <param name="routeId"></param>
        /// <returns></returns>
        public async Task<List<ExploreDto>> GetRouteExploreByIdAsync(int routeId)
        {
            Dictionary<string, string> pars = new Dictionary<string, string>();
            pars.Add("routeId", routeId.ToString());

            AbpRestResult<List<ExploreDto>> restResult = await RestService.Get<List<ExploreDto>>("/services/app/Route/GetRouteExploreByIdAsync", pars);
            if (!restResult.Success)
            {
                return null;
            }
            return restResult.Result;
        }
        /// <summary>
        /// 本地获取探线信息
        /// </summary>
        /// <returns></returns>
        public async Task<ExploreDto> GetLocalExploreById(int exploreId)
        {
            // Filled from GetAllExplore on first use and not refreshed afterwards. A null result
            // from a failed request is not kept, so later calls retry.
            if (_allExplore == null)
            {
                _allExplore = await GetAllExplore();
            }
            if (_allExplore == null)
            {
                return null;
            }
            for (int i = 0; i < _allExplore.Count; i++)
            {

                if (_allExplore[i].Id == exploreId)
                {
                    return _allExplore[i];
                }
            }
            return null;
        }
        /// <summary>
        /// 获取区域探线Item
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="routeId"></param>
        /// <returns></returns>
        public async Task<List<ExploreItemDto>> GetAreaExploreList(int areaId, int routeId)
        {
            // A miss means either an unknown area or a known area without an entry for this route
            // id. The second ContainsKey only guards the indexer.
            if (!_areaExploreMap.ContainsKey(areaId) ||
                (_areaExploreMap.ContainsKey(areaId) && !_areaExploreMap[areaId].ContainsKey(routeId)))
            {
                // The request carries only areaId, yet the result is stored under both areaId and
                // routeId. Each new route id for the same area therefore makes its own request and
                // keeps its own list.
                AbpRestResult<List<ExploreItemDto>> restResult =
                    await RestService.Get<List<ExploreItemDto>>("/services/app/Route/GetAreaExploreList?areaId=" + areaId);

                if (restResult.Success)
                {
                    if (!_areaExploreMap.ContainsKey(areaId))
                    {
                        _areaExploreMap.Add(areaId, new Dictionary<int, List<ExploreItemDto>>());
                    }
                    _areaExploreMap[areaId].Add(routeId, restResult.Result);
                    return restResult.Result;
                }
                // A failed request caches nothing, so the next call for this area and route
                // retries.
                return null;
            }
            else
            {
                // On a hit the cached items are reused, but their completion flags are refreshed
                // from the server on every call. If the state list comes back null the loop is
                // skipped and the flags stay as they were.
                List<ExploreStateDto> exploreStateDtos = await GetAreaExploreStates(areaId);
                // States are matched to cached items by index, in the same order. Items without a
                // matching state keep their current completion.
                for (int i = 0; exploreStateDtos != null && i < _areaExploreMap[areaId][routeId].Count && i < exploreStateDtos.Count; i++)
                {
                    _areaExploreMap[areaId][routeId][i].Explore.isComplete = exploreStateDtos[i].IsComplete;
                }
                return _areaExploreMap[areaId][routeId];
            }
        }

        /// <summary>
        /// 在相应路线上的探线
        /// </summary>
        /// <param name="routeId"></param>
        /// <param name="exploreId"></param>
        /// <returns></returns>
        public async Task<RouteExploreDto> GetRouteExplore(int routeId, int exploreId)
        {
            Dictionary<string, string> pars = new Dictionary<string, string>();
            pars.Add("routeId", routeId.ToString());
            pars.Add("exploreId", exploreId.ToString());

            AbpRestResult<RouteExploreDto> restResult = await RestService.Get<RouteExploreDto>("/services/app/Route/GetRouteExplore", pars);

            if (!restResult.Success)
            {
                return null;
            }
            return restResult.Result;
        }
        /// <summary>
        /// 完成探线100%
        /// </summary>
        /// <param name="exploreId"></param>
        /// <returns></returns>
        public async Task<bool> SetRouteExploreComplete(int exploreId)
        {
            // The int returned by this post is handed to SetRouteToTop as the explore-route id.
            AbpRestResult<int> result = await RestService.Post<int>("/services/app/Route/SetRouteExploreComplete?exploreId=" + exploreId);
            if (result.Success)
            {
                // On success, refresh events tell the route list, explore list, hot-collect list
                // and main-page progress to reload.
                this.Publish<RefreshRouteListEvent>(new RefreshRouteListEvent());
                this.Publish<RefreshExploreListEvent>(new RefreshExploreListEvent());
                this.Publish<HotCollectListRefreshEvent>(new HotCollectListRefreshEvent());
                this.Publish(new MainPageRouteProcessRefresEvent());
            }
            // Awaited after the events are published. Its outcome does not change the returned
            // value, which reflects only the first post.
            await SetRouteToTop(result.Result);
            return result.Success;
        }
        /// <summary>
        /// 将完成的视野点线置顶
        /// </summary>
        /// <param name="exploreRouteId"></param>
        /// <returns></returns>
        public async Task<bool> SetRouteToTop(int exploreRouteId)
        {
            // Combines the current main area id with the given explore-route id. Only Success is
            // returned; the bool payload is not read.
            string url = $"/services/app/Route/SetRouteExploreComplete?areaId={SettingService.MainAreaId}&exploreRouteId={exploreRouteId.ToString()}";
            AbpRestResult<bool> result = await RestService.Post<bool>(url);
            return result.Success;
        }
        /// <summary>
        /// 获取探线完成情况
        /// </summary>
        /// <param name="routeId"></param>
        /// <param name="exploreId"></param>
        /// <returns></returns>
        public async Task<bool> GetRouteExploreComplete(int routeId, int exploreId)
        {
            Dictionary<string, string> pars = new Dictionary<string, string>();
            pars.Add("routeId", routeId.ToString());
            pars.Add("exploreId", exploreId.ToString());
            AbpRestResult<bool> restResult = await RestService.Get<bool>("/services/app/Route/GetRouteExploreComplete", pars);
            // A failed request counts as not complete.
            return restResult.Success && restResult.Result;
        }

        public async Task<List<RouteExploreTogetherDto>> GetRouteExploreTogether()
        {
            AbpRestResult<List<RouteExploreTogetherDto>> restResult =
                await RestService.Get<List<RouteExploreTogetherDto>>("/services/app/Route/GetRouteExploreTogether");
            if (restResult.Success)
            {
                return restResult.Result;
            }
            return null;
        }

        /// <summary>
        /// 通过区域id获取探点展示状态
        /// areaId
        /// </summary>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public async Task<List<ExploreStateDto>> GetAreaExploreStates(int areaId)
        {
            Dictionary<string, string> pars = new Dictionary<string, string>
            {
                {"areaId", areaId.ToString()}
            };
            AbpRestResult<List<ExploreStateDto>> restResult = await RestService.Get<List<ExploreStateDto>>("/services/app/Route/GetAreaExploresState", pars);
            // Success is not checked here, unlike most methods in this class. The payload is
            // returned as RestService left it, and GetAreaExploreList guards against it being
            // null.
            return restResult.Result;
        }
        /// <summary>
        ///  /Route/GetRouteExploresState
        /// </summary>
        /// <param name="routeId"></param>
        /// <returns></returns>
        public async Task<RouteExploreStatesDto> GetRouteExploresState(int routeId)
        {
            Dictionary<string, string> pars = new Dictionary<string, string>
            {
                {"routeId", routeId.ToString()}
            };
            AbpRestResult<RouteExploreStatesDto> restResult = await RestService.Get<RouteExploreStatesDto>("/services/app/Route/GetRouteExploresState", pars);

            // Success is not checked here either; the payload is returned whatever the outcome.
            return restResult.Result;

        }

        /// <summary>
        /// Route/GetAllAreaRouteExploreState
        /// </summary>
        /// <returns></returns>
        public async Task<List<RouteExploresSimpleDto>> GetAllAreaRouteExploreState()
        {
            // The area comes from SettingService.MainAreaId at call time. The payload is returned
            // without checking Success.
            AbpRestResult<List<RouteExploresSimpleDto>> restResult = await RestService.Get<List<RouteExploresSimpleDto>>($"/services/app/Route/GetAllAreaRouteExploreState?areaId={ SettingService.MainAreaId}");
            return restResult.Result;

        }
        /// <summary>
        /// 获取已完成的探线信息
        /// </summary>
        /// <returns></returns>
        public async Task<List<RouteExploreDto>> GetAllRouteExplore()
        {
            // The payload is returned without checking Success.
            AbpRestResult<List<RouteExploreDto>> restResult = await RestService.Get<List<RouteExploreDto>>("/services/app/Route/GetAllRouteExplore");
            return restResult.Result;
        }

        /// <summary>
        /// 获取当前中心点最近的探点
        /// </summary>
        /// <returns></returns>
        public async Task<ExploreDto> GetMinExplore()
        {
            ExploreDto exploreDto = null;
            // Starting at 10000 means an explore at that distance or farther is never chosen. If
            // every explore is that far away, null is returned.
            float minDis = 10000;
            List<ExploreDto> dtos = await GetAllExplore();
            if (dtos == null)
            {
                return null;
            }
            for (int i = 0; i < dtos.Count; i++)
            {
                // Distance is measured from the fixed point (DefaultCenterX, DefaultCenterY) to
                // each explore's PosInUnityMapUI. Because the comparison is strict, the first of
                // several equally near explores is kept.
                var dis = MapService.Instance.DistanceLocation(new Vector2(NewMapService.DefaultCenterX,
                    NewMapService.DefaultCenterY), dtos[i].PosInUnityMapUI);
                if (minDis > dis)
                {
                    exploreDto = dtos[i];
                    minDis = dis;
                }
            }
            return exploreDto;
        }

        public async Task<int> GetRouteIdByExploreId(int exploreId)
        {
            Dictionary<string, string> pars = new Dictionary<string, string>
            {
                {"exploreId", exploreId.ToString()}
            };

            AbpRestResult<int> restResult = await RestService.Get<int>("/services/app/Route/GetRouteIdByExploreId", pars);
            // The payload is returned without checking Success, so a failure yields whatever
            // RestService put there.
            return restResult.Result;
        }

        /// <summary>
        /// 获取路线的探线个数
        /// </summary>
        /// <param name="routeId"></param>
        /// <returns></returns>
        public async Task<int> GetRoutesExploreNum(int routeId)
        {
            Dictionary<string, string> pars = new Dictionary<string, string>
            {
                {"routeId", routeId.ToString()}
            };
            AbpRestResult<int> restResult = await RestService.Get<int>("/services/app/Route/GetRouteExploreNum", pars);
            // The count is returned without checking Success.
            return restResult.Result;
        }

        public async Task<List<int>> GetRoutesBrowse()
        {
            AbpRestResult<List<int>> restResult =
                   await RestService.Get<List<int>>("/services/app/Route/GetRoutesBrowse");
            // The id list is returned without checking Success.
            return restResult.Result;
        }

        public async Task<bool> SetRouteLove(int routeId)
        {
            Dictionary<string, string> pars = new Dictionary<string, string>
            {
                {"routeId", routeId.ToString()}
            };
            AbpRestResult<bool> restResult =
                await RestService.Get<bool>("/services/app/Route/SetRouteLove", pars);
            // Only whether the request succeeded is returned; the bool payload is not read.
            return restResult.Success;
        }

        public async Task<bool> GetIsRouteLove(int routeId)
        {
            AbpRestResult<bool> restResult =
                   await RestService.Get<bool>($"/services/app/Route/GetIsRouteLove?routeId={routeId}");
            // A failed request reads as not loved.
            return restResult.Success && restResult.Result;
        }

        public async Task<int> GetRouteLoveNums(int routeId)
        {
            AbpRestResult<int> restResult = await RestService.Get<int>($"/services/app/Route/GetRouteLoveNum?routeId={routeId}");
            // A failed request is reported as 0, the same value a route with no loves gets.
            return !restResult.Success ? 0 : restResult.Result;
        }

		/// <summary>
		/// 设置路线被评论
		/// </summary>
		/// <param name="routeId"></param>
		/// <returns></returns>
		public async Task<int> SetRouteComment(int routeId)
		{
			AbpRestResult<int> restResult = await RestService.Get<int>($"/services/app/Route/GetRouteLoveNum?routeId={routeId}");
			return !restResult.Success ? 0 : restResult.Result;
		}

        /// <summary>
        /// 获取与路线关联的地貌图
        /// </summary>
        /// <param name="routeId"></param>
        /// <returns></returns>
        public async Task<ThemeAtlaDto> GetThemeAtlaByRouteId(int routeId)
        {
            AbpRestResult<ThemeAtlaDto> result = await RestService.Get<ThemeAtlaDto>("/services/app/Route/GetThemeAtlaByRouteId?routeId=" + routeId);
            // A failed request returns null.
            if (!result.Success) return null;
            return result.Result;
        }

    }
}
