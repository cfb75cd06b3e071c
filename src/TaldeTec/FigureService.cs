/*
 * Fetches collection figures and related data (roles, explore displays, set meals, share rewards)
 * from REST endpoints through the injected RestService, and keeps some of it cached on the
 * service. SaveAllFigureToLocal loads the full figure list once, into a list and an Id-keyed map.
 * Several lookup methods call it first, so that GetLocalFigure and SetLocalFigureCheck can work
 * afterwards. GetFigureList and GetFigureRelation update the public CurrentFigure, NextFigure and
 * CurrentFigureRelations fields, which callers then read. The static Instance is only usable after
 * Setup has run.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Assets.Code.Route;
using Assets.Code.Route.Dto;
using Newtonsoft.Json;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using AltaRa.DTO;

namespace TaldeTec
{
    /// <summary>
    /// 收藏模块服务
    /// </summary>
    public class FigureService : SystemService
    {
        /// <summary>
        /// Set only by SetShowFigure, and only when an explore returns exactly one figure.
        /// </summary>
        public FigureDto CurrentFigure = null;//当前亲密度
        /// <summary>
        /// Cleared to null whenever SetShowFigure sets a current figure; nothing in this class
        /// assigns it a figure.
        /// </summary>
        public FigureDto NextFigure = null;
        /// <summary>
        /// Replaced by every GetFigureRelation call, and set to null after a failed request.
        /// </summary>
        public List<FigureRelationDto> CurrentFigureRelations = null;

        /// <summary>
        /// Null until the first successful full load. Because it stays null after a failure, the
        /// next SaveAllFigureToLocal call tries the server again.
        /// </summary>
        private List<FigureDto> _allFigure = null;

        /// <summary>
        /// Holds the same figures as _allFigure, keyed by Id; when two figures share an Id, the
        /// first one loaded is kept.
        /// </summary>
        private readonly Dictionary<int, FigureDto> _allFigureMap = new Dictionary<int, FigureDto>();

        private readonly Dictionary<int, List<FigureDto>> _routeFigureMap = new Dictionary<int, List<FigureDto>>();

        /// <summary>
        /// Assigned in Setup, so it stays null until the service has been set up.
        /// </summary>
        public static FigureService Instance;

        [Inject]
        public RestService RestService { get; set; }

        [Inject]
        public RouteService RouteService { get; set; }

        public override async void Setup()
        {
            base.Setup();
            Instance = this;
        }

        /// <summary>
        /// 获取图鉴
        /// </summary>
        public async Task<bool> GetFigureList(int id)
        {
            var figures = await RestService.GetById<List<FigureDto>>("/services/app/Figure/GetFiguresByExplore", id);
            if (figures.Success)
            {
                // Runs only on success, so a failed request leaves CurrentFigure and its relations
                // as they were.
                await SetShowFigure(figures.Result);
            }
            return figures.Success;
        }

        private async Task<bool> SetShowFigure(List<FigureDto> figureDtos)
        {
            // Any count other than one, including zero, leaves the current state untouched; the
            // method returns true either way.
            if (figureDtos.Count == 1)//当前
            {
                CurrentFigure = figureDtos[0];
                // Awaited before NextFigure is cleared, so CurrentFigureRelations already belongs
                // to this figure by the time the caller resumes.
                await GetFigureRelation(CurrentFigure.Id);
                NextFigure = null;
            }
            return true;
        }

        /// <summary>
        /// 获取角色
        /// </summary>
        public async Task<List<ExploreRoleDto>> GetRoles()
        {
            List<ExploreRoleDto> returnDto = null;
            var result = await RestService.Get<List<ExploreRoleDto>>("/services/app/ExploreEvent/GetAllExploreRole");
            // Result is returned whether or not the request succeeded; GetRoleDisplay and
            // GetExploreHave behave the same way.
            returnDto = result.Result;
            return returnDto;
        }

        /// <summary>
        /// 获取角色显示
        /// </summary>
        public async Task<List<ExploreRoleDisplayDto>> GetRoleDisplay()
        {
            List<ExploreRoleDisplayDto> returnDto = null;
            var result = await RestService.Get<List<ExploreRoleDisplayDto>>(
                "/services/app/ExploreEvent/GetAllExploreRoleDisplay");
            returnDto = result.Result;
            return returnDto;
        }

        /// <summary>
        /// 获取探险片段资源
        /// </summary>
        public async Task<List<ExploreRoleDisplayDto>> GetExploreHave()
        {
            List<ExploreRoleDisplayDto> returnDto = null;
            var result =
                await RestService.Get<List<ExploreRoleDisplayDto>>("/services/app/ExploreEvent/GetExploreHave");
            returnDto = result.Result;
            return returnDto;
        }

        public void SetLocalFigureCheck(int figureId)
        {
            // Does nothing for ids missing from the map, which includes every id until
            // SaveAllFigureToLocal has succeeded.
            if (_allFigureMap.ContainsKey(figureId))
            {
                _allFigureMap[figureId].IsCheck = true;
            }
        }

        /// <summary>
        /// Reads only the cache, so it returns null for an unknown id or before the first
        /// successful full load.
        /// </summary>
        public FigureDto GetLocalFigure(int id)
        {
            if (_allFigureMap.ContainsKey(id))
            {
                return _allFigureMap[id];
            }
            
            return null;
        }


        public async Task<FigureDto> GetFigureFrmServer(int id)
        {
            FigureDto figure = null;
            // Loads the full list first so later local lookups work; its return value is not used
            // here.
            await SaveAllFigureToLocal();
            var fig = await RestService.GetById<FigureDto>("/services/app/Figure/GetFigureById", id);
            figure = fig.Result;
            return figure;
        }


        public async Task<List<FigureDto>> GetFigureByExplore(int id)
        {
            List<FigureDto> result = null;
            await SaveAllFigureToLocal();
            var res = await RestService.GetById<List<FigureDto>>("/services/app/Figure/GetFiguresByExplore", id);
            result = res.Result;
            return result;
        }

        /// <summary>
        /// 获取选中亲密度关系
        /// </summary>
        public async Task<List<FigureRelationDto>> GetFigureRelation(int id)
        {
            var result =
                await RestService.GetById<List<FigureRelationDto>>("/services/app/Figure/GetFigureRelationById", id);
            // On failure the relations are cleared rather than kept, so an earlier figure's list
            // is not left in place.
            if (result.Success)
            {
                CurrentFigureRelations = result.Result;
            }
            else
            {
                CurrentFigureRelations = null;
            }

            return CurrentFigureRelations;
        }
        
        /// <summary>
        /// 获取解锁
        /// </summary>
        public async Task<bool> GetIsAcquire(int id)
        {
            Debug.Log("图鉴"+id);
            var result = await RestService.GetById<bool>("/services/app/Figure/GetIsAcquire",id);
            return result.Result;

        }

        /// <summary>
        /// 从服务器获取图鉴
        /// </summary>
        public async Task<List<FigureDto>> GetFiguresFromServer()
        {
            var result = await RestService.Get<List<FigureDto>>("/services/app/Figure/GetAllFigures");
            return result.Result;
        }


        /// <summary>
        /// 保存图鉴列表到本地
        /// </summary>
        public async Task<List<FigureDto>> SaveAllFigureToLocal()
        {
            // Only calls up to the first success reach the server; after that the cached list is
            // returned even if server data has changed.
            if (_allFigure == null)
            {
                var result = await RestService.Get<List<FigureDto>>("/services/app/Figure/GetAllFigures");
                if (result.Success)
                {
                    _allFigure = result.Result;
                    // Walks the list in order; a repeated Id is skipped, so the map keeps its
                    // first entry.
                    for (int i = 0; i < _allFigure.Count; i++)
                    {
                        if (!_allFigureMap.ContainsKey(_allFigure[i].Id))
                        {
                            _allFigureMap.Add(_allFigure[i].Id, _allFigure[i]);
                        }
                    }

                }
            }

            return _allFigure;
        }

        public async Task<List<FigureStateDto>> GetSetMeal(int setmealId)
        {
            var result =
                await
                    RestService.Get<List<FigureStateDto>>(
                        $"/services/app/Figure/GetFigureSetMeal?setmealId={setmealId}");
            return result.Result;
        }


        /// <summary>
        /// 根据图鉴 获取所在的套装
        /// </summary>
        public async Task<int> GetSetMealIdByFigureId(int figureId)
        {
            await SaveAllFigureToLocal();

            // The figure list is loaded before the request, although the set-meal id itself comes
            // only from the server.
            var fig = await RestService.Get<int>($"/services/app/Figure/GetSetMealIdByFigureId?figureId={figureId}");
            return fig.Result;
        }

        /// <summary>
        /// Filled once by GetAllSimpleFigureSetMeal; later calls update only CompleteNum on its
        /// entries.
        /// </summary>
        private List<FigureSetMealConfigSimpleDto> _allSetMealSimpleData = null;

        /// <summary>
        /// 获取套装
        /// </summary>
        public async Task<List<FigureSetMealConfigSimpleDto>> GetAllSimpleFigureSetMeal()
        {
            //简单套装
            if (_allSetMealSimpleData == null)
            {
                // First call: fetch the full set-meal config and cache it on success; on failure
                // the cache stays null and null is returned.
                var dataSimpleSet =
                 await RestService.Get<List<FigureSetMealConfigSimpleDto>>("/services/app/Figure/GetAllFigureSetMealConfigSimple");
                if (dataSimpleSet.Success)
                {
                    _allSetMealSimpleData = dataSimpleSet.Result;
                }
            }
            else
            {
                // Later calls fetch only progress data and copy each CompleteNum onto the cached
                // entry at the same index. For example, result item 2 updates cached entry 2, so
                // the two lists are paired by position, not by id.
                var data =
                    await RestService.Get<List<FigureSetMealSimpleDto>>("/services/app/Figure/GetAllSimpleFigureSetMeal");
                if (data.Success)
                {
                    for (int i = 0; i < data.Result.Count; i++)
                    {
                        _allSetMealSimpleData[i].CompleteNum = data.Result[i].CompleteNum;
                    }
                }
            }

            return _allSetMealSimpleData;
        }

        /// <summary>
        /// 图鉴 角色 将对应的图鉴数量
        /// </summary>
        public async Task<List<UserFigureTypeSumDto>> GetFigureTypeSum()
        {
            var result =
                await RestService.Get<List<UserFigureTypeSumDto>>("/services/app/Figure/GetFigureTypeSum");
            return result.Result;

        }

        /// <summary>
        /// 设置图鉴查看状态
        /// </summary>
        public async Task<bool> SetFigureCheck(int figureId)
        {
            var result =
                await RestService.Post<Task>($"/services/app/Figure/SetFigureCheck?figureId={figureId}");

            return result.Success;

        }

        /// <summary>
        /// 获取指定探险的图谱
        /// </summary>
        public async Task<List<FigureDto>> GetFigureByExploreId(int exploreId)
        {
            List<FigureDto> result = null;
            await SaveAllFigureToLocal();
            // Sends the explore id in the query string; GetFigureByExplore reaches the same
            // endpoint through GetById instead.
            var res = await RestService.Get<List<FigureDto>>($"/services/app/Figure/GetFiguresByExplore?exploreId={exploreId}");
            result = res.Result;
            return result;
        }

        /// <summary>
        /// 获取角色
        /// </summary>
        public async Task<List<ExplorePersonDto>> GetExplorePersons()
        {
            var res = await RestService.Get<List<ExplorePersonDto>>("/services/app/Figure/GetExplorePersons");
            return res.Result;
        }


        public async Task<List<RouteFigureShareDto>> GetFigureShares()
        {
            var res = await
                RestService.Get<List<RouteFigureShareDto>>("/services/app/Figure/GetFigureShares");
            // Returns null on failure instead of the raw result; GetFigureShareCompletes follows
            // the same rule.
            if (res.Success)
            {
                return res.Result;
            }

            return null;
        }

        public async Task<List<RouteFigureShareCompleteDto>> GetFigureShareCompletes()
        {
            var res = await RestService.Get<List<RouteFigureShareCompleteDto>>("/services/app/Figure/GetFigureShareCompletes");
            if (res.Success)
            {
                Debug.Log("GetFigureShareCompletes");
                return res.Result;
            }

            return null;
        }

        public async Task<AbpRestResult<RouteFigureShareCompleteDto>> SetFigureShareComplete(EmailDto email)
        {
            // Copies each EmailDto field into a dictionary under its property name and serializes
            // that to a JSON string, which is posted as the request body.
            Dictionary<object,object> obj=new Dictionary<object, object>();
            obj.Add("Id", email.Id);
            obj.Add("Type", email.Type);
            obj.Add("Title", email.Title);
            obj.Add("Content", email.Content);
            obj.Add("EmailAwards", email.EmailAwards);
            obj.Add("SendTime", email.SendTime);
            obj.Add("ExpiryTime", email.ExpiryTime);
            obj.Add("IsRead", email.IsRead);
            var data = JsonConvert.SerializeObject(obj);
            var res = await RestService.Post<RouteFigureShareCompleteDto>("/services/app/Figure/SetFigureShareComplete",data);
            // The whole result object is returned, so the caller checks Success itself.
            return res;
        }

        public async Task<bool> GetFigureShareIsComplete()
        {
            var res = await RestService.Get<bool>("/services/app/Figure/GetFigureShareIsComplete");
            if (res.Success)
            {
                return res.Result;
            }

            // A failed request reads as false, the same as "not complete".
            return false;
        }

        public async Task<bool> GetShareHasReward()
        {
            var res = await RestService.Get<bool>("/services/app/Figure/GetFigureCanShare");
            if (res.Success)
            {
                return res.Result;
            }

            // As above, failure and a false answer from the server look the same to callers.
            return false;
        }

        public async Task<string> GetFigureShareReward()
        {
            var res = await RestService.Get<string>("/services/app/Figure/GetFigureShareReward");
            if (res.Success)
            {
                return res.Result;
            }

            // A failed request yields string.Empty rather than null.
            return string.Empty;
        }
    }

}
