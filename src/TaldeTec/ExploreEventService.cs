/*
 * Wraps four explore point lookups as asynchronous REST GET calls through the injected
 * RestService, each sending the id as an exploreId query parameter. Setup publishes the instance
 * through a static field, so code using that field sees the service only after the kernel has run
 * Setup. The event and role methods unwrap the response and return just its payload. The dialog
 * and history methods return the whole result wrapper so callers can inspect it themselves. A
 * separate base type reads and writes a single Forbidden flag as JSON.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using DG.Tweening;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.Json;
using UnityEngine.UI;


namespace TaldeTec
{
    public class ExploreEventService : SystemService
    {
        [Inject]
        public UserService UserService;
        [Inject]
        public SettingService SettingService;

        /// <summary>
        /// Null until Setup runs, and any later Setup call replaces it with the newer instance.
        /// </summary>
        public static ExploreEventService Instance;

        const int DefualtRouteId = 1;

        #region Dependencies
        [Inject]
        public RestService RestService { get; set; }
        #endregion

        public override void Setup()
        {
            base.Setup();
            Instance = this;
        }

        /// <summary>
        /// 根据探索点Id获取探索事件
        /// </summary>
        /// <param name="exploreId"></param>
        /// <returns></returns>
        public async Task<ExploreEventDto> GetExploreEventByExploreId(int exploreId)
        {
            // The id goes out as a query parameter named exploreId, which the dialog and history
            // calls below also use.
            var param = new Dictionary<string, string>();
            param.Add("exploreId", exploreId.ToString());
            var result = await RestService.Get<ExploreEventDto>("/services/app/ExploreEvent/GetExploreEvent", param);
            // Only the payload is returned here, and the Success flag on the wrapper is not
            // consulted.
            var event_ = result.Result;
            return event_;
        }


        /// <summary>
        /// 根据探索点Id获取玩家所扮演的角色
        /// </summary>
        /// <param name="exploreId"></param>
        /// <returns></returns>
        public async Task<ExploreRoleDto> GetExploreRoleByExploreId(int exploreId)
        {
            var param = new Dictionary<string, string>();
            param.Add("exploreId", exploreId.ToString());
            var result = await RestService.Get<ExploreRoleDto>("/services/app/ExploreEvent/GetExploreRole", param);
            // Same shape as the event lookup: the wrapper is dropped and the payload alone reaches
            // the caller.
            var role = result.Result;
            return role;
        }

        /// <summary>
        /// 根据探索点Id获取探索事件的角色语言素材
        /// </summary>
        /// <param name="exploreId"></param>
        /// <returns></returns>
        public async Task<AbpRestResult<List<ExploreRoleDialogDto>>> GetExploreRoleDialogByExploreId(int exploreId)
        {
            var param = new Dictionary<string, string>();
            param.Add("exploreId", exploreId.ToString());
            // The full wrapper is returned rather than its payload, leaving the Success check and
            // any error handling to the caller.
            var result = await RestService.Get<List<ExploreRoleDialogDto>>("/services/app/ExploreEvent/GetExploreRoleDialog", param);
            return result;
        }

        /// <summary>
        /// 根据探索点Id获取探索事件的剧情类内容
        /// </summary>
        /// <param name="exploreId"></param>
        /// <returns></returns>
        public async Task<AbpRestResult<ExploreHistoryDto>> GetExploreHistoryByExploreId(int exploreId)
        {
            var param = new Dictionary<string, string>();
            param.Add("exploreId", exploreId.ToString());
            var result = await RestService.Get<ExploreHistoryDto>("/services/app/ExploreEvent/GetExploreHistory", param);
            return result;
        }
    }

    /// <summary>
    /// Holds one Forbidden flag that round-trips through the uFrame JSON classes. Both methods are
    /// virtual so a subclass can write and read extra keys alongside it.
    /// </summary>
    public class ForbiddenExploreEventBase : IJSonSerializable
    {
        bool _Forbidden;
        public bool Forbidden
        {
            get
            {
                return _Forbidden;
            }
            set
            {
                _Forbidden = value;
            }
        }


        public virtual string Serialize()
        {
            JSONClass jsonClass = new JSONClass();
            // Stored under the key Forbidden, the same key Deserialize looks up.
            jsonClass.Add("Forbidden", new JSONData(Forbidden));
            return jsonClass.ToString();
        }

        public virtual void Deserialize(string json)
        {
            var node = JSON.Parse(json);
            // If the key is absent, Forbidden keeps its current value instead of being reset to
            // false.
            if (node["Forbidden"] != null)
            {
                Forbidden = node["Forbidden"].AsBool;
            }
        }
    }
}
