/*
 * Fetches map data from the REST backend: the full list of areas, the routes, places and public
 * places of the selected area, and the area id for an explore point. The selected area lives in
 * SettingService.MainAreaId. Setup subscribes to SetMapAreaEvent and copies each event's MapAreaId
 * into it, so publishing that event changes which area the later per-area queries ask for. Each
 * query returns its payload on success. On failure the list queries return null and the area id
 * lookup returns 0.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using DG.Tweening;
using uFrame.Kernel;
using uFrame.IOC;
using UnityEngine.UI;

namespace TaldeTec
{
    public class MapAreaService : SystemService
    {

        public static MapAreaService Instance;

        #region Dependencies
        [Inject]
        public RestService RestService { get; set; }
        [Inject]
        public SettingService SettingService { get; set; }
        #endregion

        public override void Setup()
        {
            base.Setup();
            Instance = this;
            // The subscription lasts for the service's lifetime, and the most recently published
            // area wins.
            OnEvent<SetMapAreaEvent>().Subscribe(p =>
            {
                SettingService.MainAreaId = p.MapAreaId;
            });
        }


        /// <summary>
        /// 获取所有区域
        /// </summary>
        /// <returns></returns>
        public async Task<List<MapAreaDto>> GetAllMapArea()
        {
            var result = await RestService.Get<List<MapAreaDto>>("/services/app/MapArea/GetAllMapAreas");
            // The default of a list is null, so callers get null on failure, not an empty list.
            return result.Success ? result.Result : default(List<MapAreaDto>);
        }

        /// <summary>
        /// 获取所有路线
        /// </summary>
        /// <returns></returns>
        public async Task<List<RouteDto>> GetAllRoute()
        {
            var param = new Dictionary<string, string>();
            // MainAreaId is read at call time, so for example after a SetMapAreaEvent with
            // MapAreaId 3 this asks for the routes of area 3.
            param.Add("mapAreaId",SettingService.MainAreaId.ToString());
            var result = await RestService.Get<List<RouteDto>>("/services/app/MapArea/GetMapAreaRoute", param);
            return result.Success ? result.Result : default(List<RouteDto>);
        }

        /// <summary>
        /// 获取所有地点
        /// </summary>
        /// <returns></returns>
        public async Task<List<PlaceDto>> GetAllPlace()
        {
            var param = new Dictionary<string, string>();
            param.Add("mapAreaId", SettingService.MainAreaId.ToString());
            var result = await RestService.Get<List<PlaceDto>>("/services/app/MapArea/GetMapAreaPlace", param);
            return result.Success ? result.Result : default(List<PlaceDto>);
        }


        /// <summary>
        /// 获取所有特殊地点
        /// </summary>
        /// <returns></returns>
        public async Task<List<PublicPlaceDto>> GetAllPublicPlace()
        {
            var param = new Dictionary<string, string>();
            param.Add("mapAreaId", SettingService.MainAreaId.ToString());
            var result = await RestService.Get<List<PublicPlaceDto>>("/services/app/MapArea/GetMapAreaPublicPlace", param);
            return result.Success ? result.Result : default(List<PublicPlaceDto>);
        }

        /// <summary>
        /// 根据探索点获取区域ID
        /// </summary>
        /// <param name="exploreId"></param>
        public async Task<int> GetMapAreaIdByExploreId(int exploreId)
        {
            // Unlike the other calls, the id is placed straight into the query string rather than
            // passed as a parameter dictionary.
            var result = await RestService.Get<int>($"/services/app/MapArea/GetMapAreaIdByExploreId?exploreId={exploreId}");
            // Returns 0 when the call fails.
            return result.Success ? result.Result : 0;
        }
    }
}

/// <summary>
/// Published to change the selected area; MapAreaService copies MapAreaId into
/// SettingService.MainAreaId.
/// </summary>
public class SetMapAreaEvent
{
    public int MapAreaId { get; set; }
}
/// <summary>
/// Message whose only field is an Action named Callback.
/// </summary>
public class RefreMapAreaEvent
{
    public Action Callback;
}
