/*
 * Fetches scenic-area data from a backend over REST: each method builds an endpoint path under
 * "/services/app/", awaits the injected RestService and hands back the response's Result. Setup
 * publishes the running service through the static Instance field, so other code can call these
 * methods without injection. The RestService property must be filled by the container before any
 * call. Query values go either into a string dictionary or straight onto the path, with null
 * passed as the dictionary in the second case. Some methods return null when Success is false; the
 * rest return Result without checking Success.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using AbpTaldeTec.ScenicAreas.Dto;
using uFrame.Kernel;
using uFrame.IOC;
using UnityEngine;
namespace TaldeTec
{
    using Assets.Code.ScenicArea.Dto.ScenicInfo;

    public class ScenicAreaService: SystemService
    {
        /// <summary>
        /// Static handle to the service; it stays null until Setup runs, and if Setup runs on more
        /// than one instance the last one wins.
        /// </summary>
        public static ScenicAreaService Instance;

        /// <summary>
        /// Filled by the uFrame container; every request method dereferences it, so calling one
        /// before injection throws a NullReferenceException.
        /// </summary>
        [Inject]
        public RestService RestService { get; set; }

        public override void Setup()
        {
            // Base setup runs first, so Instance is only published after the base class has
            // finished its setup.
            base.Setup();
            Instance = this;
        }

        /// <summary>
        /// 得到简单景区信息Dto by SceneId
        /// </summary>
        /// <param name="id">景区ID</param>
        /// <returns>景区简单信息</returns>
    	public async Task<SimpleSceneDto> GetSampleScenicDto(int id) {
            // The id is handed to GetById rather than built into the path; only a response with
            // Success set yields a DTO, otherwise callers get null and must check for it.
            var result = await RestService.GetById<SimpleSceneDto>("/services/app/ScenicArea/GetScenicSimpleById", id);
            if (result.Success) {
                return result.Result;
            }else{
                return null;
            }
        }

        /// <summary>
        /// 根据 景区id获取一定数量的景点信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="startIndex"></param>
        /// <param name="getCount"></param>
        /// <returns>景点的集合</returns>
        public async Task<List<ScenicPlaceDto>> GetPopularPlace(int id, int startIndex, int getCount) {
            // Each entry becomes a query value keyed by a name the server expects, all as strings;
            // for id 3, startIndex 0 and getCount 10 the values sent are "3", "0" and "10".
            var dict = new Dictionary<string, string>();
            dict.Add("sceneId", id.ToString());
            dict.Add("startIndex", startIndex.ToString());
            dict.Add("getCount", getCount.ToString());
            var result = await RestService.Get<List<ScenicPlaceDto>>("/services/app/ScenicArea/GetPlaces",dict);
            // A failed request returns null instead of an empty list, so callers must tell "no
            // places" (empty list) apart from failure (null).
            if (result.Success) {
                return result.Result;
            }
            else {
                return null;
            }
        }

        /// <summary>
        /// 根据id获取图集
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<List<AtlasUnitDto>> GetAtlasById(int id) {
            // The id is appended to the path as the scenicAtlasId query value, so no dictionary is
            // passed; for id 7 the path ends in "?scenicAtlasId=7".
            var result = await RestService.Get<List<AtlasUnitDto>>("/services/app/ScenicArea/GetScenicAtlas?scenicAtlasId=" + id, null);
          
                // Success is not inspected here, so the caller receives Result exactly as
                // RestService returned it.
                return result.Result;
           
        }
        /// <summary>
        /// 按景区获取封面集合
        /// </summary>
        /// <param name="scenicid"></param>
        /// <returns></returns>
        public async Task<List<AtlasCoverDto>> GetAtlasCover(int scenicid) {
            // The query key is the lowercase "scenicid" as written; the number is concatenated in,
            // so 12 gives "?scenicid=12".
            var result = await RestService.Get<List<AtlasCoverDto>>("/services/app/ScenicArea/GetAtlasCover?scenicid=" + scenicid, null);

            return result.Result;

        }

        /// <summary>
        /// 获取景区总的景点数量
        /// </summary>
        /// <returns></returns>
        public async Task<int> GetScenicPlaceNum(int scenicId) {
            // The count is a value type read from Result without a Success check, so a null check
            // cannot reveal a failed call.
            var result = await RestService.Get<int>("/services/app/ScenicArea/GetScenicPlaceNum?scenicId=" + scenicId, null);
            return result.Result;
        }

        /// <summary>
        /// 获取景区总的点评数量
        /// </summary>
        /// <returns></returns>
        public async Task<int> GetScenicNoteNum() {
            // No scenic id is sent, so the endpoint alone decides which area's reviews are
            // counted.
            var result = await RestService.Get<int>("/services/app/ScenicArea/GetScenicNoteNum",null);
            return result.Result;
        }

        /// <summary>
        /// 获取一定数量的点评信息
        /// </summary>
        /// <param name="startIndex"></param>
        /// <param name="nums"></param>
        /// <returns>点评的集合</returns>
        public async Task<List<CommentDto>> GetNotePage(int startIndex, int nums) {
            // Paging is expressed as a start position plus a count, both sent as strings;
            // startIndex 20 with nums 10 sends "20" and "10".
            var dict = new Dictionary<string, string>();
            dict.Add("startIndex", startIndex.ToString());
            dict.Add("nums", nums.ToString());
            var result = await RestService.Get<List<CommentDto>>("/services/app/ScenicArea/GetScenicNote", dict);
            return result.Result;
        }

        /// <summary>
        /// 获取地方风光的图集
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<List<AtlasUnitDto>> GetPlaceAtlas(int id) {
            // Uses GetById like GetSampleScenicDto, but unlike it returns Result without looking
            // at Success.
            var result = await RestService.GetById<List<AtlasUnitDto>>("/services/app/ScenicArea/GetPlaceAtlas",id);
            return result.Result;

        }

        /// <summary>
        /// 获取快艇的景点信息
        /// </summary>
        /// <param name="scenicId"></param>
        /// <returns></returns>
        public async Task<List<BoatTicketDto>> GetBoatTickets(int scenicId=1) {
            // Omitting the argument asks for scenicId 1; the query key is sent exactly as spelled
            // in this path.
            var result = await RestService.Get<List<BoatTicketDto>>("/services/app/ScenicArea/GetBoatTickets?scenciId="+scenicId,null);
            return result.Result;
        }

        /// <summary>
        /// 获取景区讲解
        /// </summary>
        /// <returns></returns>
        public async Task<ScenicNarrateDto> GetScenicNarrate() {
            // No parameters are needed; failure yields null.
            var result = await RestService.Get<ScenicNarrateDto>("/services/app/ScenicArea/GetScenicNarrate",null);
            if (result.Success) {
                return result.Result;
            }
            else {
                return null;
            }
        }

        /// <summary>
        /// 获取游记
        /// </summary>
        /// <returns></returns>
        public async Task<List<TravelNoteDto>> GetTravelNotes() {
            // Fetches travel notes in one request with no paging; compare GetTravelNoteSum for a
            // slice.
            var result = await RestService.Get<List<TravelNoteDto>>("/services/app/TravelNote/GetTravelNotes",null);
            if (result.Success) {
                return result.Result;
            }
            else {
                return null;
            }
        }

        /// <summary>
        /// 分页获取游记
        /// </summary>
        /// <returns></returns>
        public async Task<List<TravelNoteDto>> GetTravelNoteSum(int skipSum,int takeSum) {
            // Skip and take counts are sent as strings; skipSum 20 with takeSum 10 sends "20" and
            // "10".
            var dict = new Dictionary<string, string>();
            dict.Add("skipSum", skipSum.ToString());
            dict.Add("takeSum", takeSum.ToString());
            var result = await RestService.Get<List<TravelNoteDto>>("/services/app/TravelNote/GetTravelNoteSum",dict);
            // No Success check, so this returns Result even when the request failed.
            return  result.Result;
        }

        /// <summary>
        /// 用id获取游记
        /// </summary>
        /// <returns></returns>
        public async Task<TravelNoteDto> GetTravelNoteById(int id) {
            // The id travels as the noteId query value; a failed request gives null.
            var result = await RestService.Get<TravelNoteDto>("/services/app/TravelNote/GetTravelNoteById?noteId="+id,null);
            if (result.Success) {
                return result.Result;
            }
            else {
                return null;
            }
        }

        /// <summary>
        /// 获取特色饮食Dto列表
        /// </summary>
        /// <returns></returns>
        public async Task<List<TravelStoreFoodDto>> GetTravelStoreFoods() {
            // The list comes from the TravelStoreFood endpoints; failure gives null rather than an
            // empty list.
            var result = await RestService.Get<List<TravelStoreFoodDto>>("/services/app/TravelStoreFood/GetTravelStoreFoods",null);

            if (result.Success) {
                return result.Result;
            } else {
                return null;
            }
        }

        /// <summary>
        /// 用id获取特色饮食
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<TravelStoreFoodDto> GetTravelStoreFoodById(int id) {
            // The id is appended under the query key exactly as spelled here, so 5 gives
            // "?storeFooodId=5".
            var result = await RestService.Get<TravelStoreFoodDto>("/services/app/TravelStoreFood/GetTravelStoreFoodById?storeFooodId="+id,null);

            if (result.Success) {
                return result.Result;
            }
            else {
                return null;
            }
        }

        /// <summary>
        /// 获取住宿、餐饮饭店列表
        /// </summary>
        /// <returns></returns>
        public async Task<List<TravelHotelDto>> GetTravelHotels() {
            // Hotels share the TravelStoreFood endpoint group with the food methods; failure
            // yields null.
            var result = await RestService.Get<List<TravelHotelDto>>("/services/app/TravelStoreFood/GetTravelHotels",null);

            if (result.Success) {
                return result.Result;
            }
            else {
                return null;
            }
        }


        /// <summary>
        /// 用id获取住宿饭店
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<TravelHotelDto> GetTravelHotelById(int id) {
            // The id goes in as the HotelId query value; a failed request gives null.
            var result = await RestService.Get<TravelHotelDto>("/services/app/TravelStoreFood/GetTravelHotelById?HotelId="+id,null);

            if (result.Success) {
                return result.Result;
            }
            else {
                return null;
            }
        }

        /// <summary>
        /// 获取 景区全景广告的集合
        /// </summary>
        /// <returns></returns>
        public async Task<List<ScenicAdvertisementDto>> GetScenicAdvertisements() {
            // Although it returns advertisements, this calls an endpoint in the TravelNote group;
            // failure gives null.
            var result = await RestService.Get<List<ScenicAdvertisementDto>>("/services/app/TravelNote/GetScenicAdvertisements",null);
            if (result.Success) {
                return result.Result;
            }
            else {
                return null;
            }
        }



        #region 下面代码有用存放处

        /// <summary>
        /// 游记Dictionary(key=id)
        /// </summary>
        public Dictionary<int, TravelNoteDto> TravelNoteDictionary;

        /// <summary>
        /// 住宿饮食Dictionary(key = id)
        /// </summary>
        public Dictionary<int, TravelHotelDto> TravelHotelDictionary;

        #endregion
    }
}
