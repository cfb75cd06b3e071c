/*
 * Service that wraps the injected RestService to fetch scenic-area data transfer objects from REST
 * endpoints. Each method is async and awaits a single RestService call. Where needed it builds the
 * query parameters as string dictionaries, then hands back the response's Result. Only
 * GetScenicAreaDto checks the Success flag; the others return Result as received. Exceptions
 * thrown by RestService propagate to the awaiting caller.
 */
using AltaRa.DTO;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine;
using Newtonsoft.Json;

namespace TaldeTec
{
    public class ScenicSpotService : SystemService
    {
        /// <summary>
        /// Filled by the IOC container; every method dereferences it, so the service must be
        /// injected before any call.
        /// </summary>
        [uFrame.IOC.Inject]
        public RestService RestService { get; set; }

        /// <summary>
        /// 获取景区详情数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<ScenicAreaDto> GetScenicAreaDto(int id) {
            var result =await RestService.GetById<ScenicAreaDto>("/services/app/ScenicArea/GetScenicAreaById", id);
            // A failed response yields null rather than the payload, so callers must check for
            // null.
            if (result.Success)
                return result.Result;
            else
                return null;
        }

        public async Task<ScenicSpotDto> GetScene(int id)
        {
            var parm = new Dictionary<string, string>();
            // The id is sent as a string value; for example, 42 becomes id="42".
            parm.Add("id", id.ToString());
            var result = await RestService.Get<ScenicSpotDto>("/ScenicSpot", parm);
            return result.Result;
        }

        /// <summary>
        /// 获取视屏数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<List<ScenicSpotVideoDto>> GetVideoData(int id)
        {
            var parm = new Dictionary<string, string>();
            parm.Add("id", id.ToString());
            var result =await RestService.Get<List<ScenicSpotVideoDto>>("/ScenicSpot/videos", parm);
            return result.Result;
        }

        public async Task<List<ScenicSpotTicketDto>> GetTickets(int id)
        {
            var parm = new Dictionary<string, string>();
            parm.Add("id", id.ToString());
            var result = await RestService.Get<List<ScenicSpotTicketDto>>("/ScenicSpot/Tickets", parm);
            return result.Result;
        }
        /// <summary>
        /// 获取推荐地点
        /// </summary>
        /// <param name="scenicSpotId"></param>
        /// <returns></returns>
        public async Task<List<ScenicSpotPlaceDto>> GetRecommendPlace(int scenicSpotId = 1)
        {
            // The id is concatenated into the path as a query string, and no parameter dictionary
            // is passed; with the default, the path ends in ?scenicSpotId=1.
            var ressult = await RestService.Get<List<ScenicSpotPlaceDto>>("/services/app/ScenicArea/GetRecommendPlaces?scenicSpotId="+ scenicSpotId, null);
            return ressult.Result;
        }

        public async Task<List<ScenicSpotPlaceDto>> GetPlacesByCount(int startIndex, int count) {
            var parm = new Dictionary<string, string>();
            // The paging arguments are passed as strings; for example, startIndex 20 and count 10
            // become "20" and "10".
            parm.Add("startIndex", startIndex.ToString());
            parm.Add("count", count.ToString());
            var ressult = await RestService.Get<List<ScenicSpotPlaceDto>>("/services/app/ScenicArea/GetPlacesByCount",parm);
            return ressult.Result;

        }

        /// <summary>
        /// 获取景区的概况数据
        /// </summary>
        /// <returns></returns>
        public async Task<List<GeneralSituationDto>> GetGeneralSituation() {
            var result = await RestService.Get<List<GeneralSituationDto>>("/services/app/ScenicArea/GetSituations", null);
            return result.Result;
        }
        

    }
}
