/*
 * Wraps the server's place endpoints (places, likes, comments, browse counts and place explore
 * records) and returns their DTOs through the injected RestService. Three lists are cached in
 * fields: Allplaces comes from the GetPlaces endpoint, places comes through MapAreaService, and
 * _allPlaceExplore comes from GetAllPlaceExplore. Lookups by id load a list once, then scan the
 * cached copy. Setup publishes the instance through the static Instance field, and a successful
 * comment post raises a TriggerCommonTaskEvent for the Place task.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    public class PlaceService : SystemService
    {
        /// <summary>
        /// Cache filled only by GetAllPlaces through MapAreaService and read by GetPlacesByPlaceId
        /// and GetPlacesById; null means it has not been loaded yet.
        /// </summary>
        public List<PlaceDto> places;

        /// <summary>
        /// Cache for GetLocalPlaceExploreByPlaceId; once it holds a list, this class never reloads
        /// it.
        /// </summary>
        public List<PlaceExploreDto> _allPlaceExplore;

        /// <summary>
        /// Set in Setup, so it stays null for any code that reads it before the service is set up.
        /// </summary>
        public static PlaceService Instance;

        /// <summary>
        /// Kept apart from places: it is filled straight from the GetPlaces endpoint by GetPlace,
        /// not through MapAreaService.
        /// </summary>
        public List<PlaceDto> Allplaces;


        /// <summary>
        /// Every network call in this class goes through this property, so it must be injected
        /// before any method here runs.
        /// </summary>
        [Inject]
        public RestService RestService
        {
            set;
            get;
        }

        [Inject] public MapAreaService MapAreaService { set; get; }

        public override void Setup()
        {
            base.Setup();
            Instance = this;
        }

        public override void Loaded()
        {
            base.Loaded();
        }

        public async Task<PlaceDto> GetPlace(int id, bool isNew = false)
        {
            // The list is loaded on the first call or when isNew is true; later calls reuse it
            // with no request.
            if (Allplaces == null || isNew == true)
            {
                var result = await RestService.Get<List<PlaceDto>>("/services/app/Place/GetPlaces");
                // On a failed request the previous list is kept, so a stale list or null remains
                // and a null cache is retried on the next call.
                if (result.Success)
                {
                    Allplaces = result.Result;
                }
            }

            if (Allplaces != null)
            {
                // Linear scan that returns the first entry whose Id matches; with no match, or no
                // list at all, the method returns null.
                for (int i = 0; i < Allplaces.Count; i++)
                {
                    if (Allplaces[i].Id == id)
                    {
                        return Allplaces[i];
                    }
                }
            }

            return null;
        }


        /// <summary>
        /// Resolves the id against the places cache, which is loaded through GetAllPlaces when it
        /// is still empty.
        /// </summary>
        public async Task<PlaceDto> GetPlacesByPlaceId(int id, bool isNew = false)
        {
            if (places == null || isNew == true)
            {
                await this.GetAllPlaces();
            }

            if (places != null)
            {
                for (int i = 0; i < this.places.Count; i++)
                {
                    if (places[i].Id == id)
                    {
                        return places[i];
                    }
                }
            }

            return null;
        }


        /// <summary>
        /// Same lookup as GetPlacesByPlaceId over the shared places cache.
        /// </summary>
        public async Task<PlaceDto> GetPlacesById(int id, bool isNew = false)
        {
            if (this.places == null || isNew == true)
            {
                await this.GetAllPlaces();
            }

            if (places != null)
            {
                for (int i = 0; i < this.places.Count; i++)
                {
                    if (this.places[i].Id == id)
                    {
                        return this.places[i];
                    }
                }
            }

            return null;
        }


        /// <summary>
        /// Returns the cached list object itself, so every caller shares the same instance.
        /// </summary>
        public async Task<List<PlaceDto>> GetAllPlaces(bool isNew = false)
        {
            if (this.places == null || isNew == true)
            {
                // Whatever MapAreaService returns is stored, so a null result leaves the cache
                // empty and the next call asks again.
                this.places = await this.MapAreaService.GetAllPlace();
            }

            return this.places;
        }

        public async Task<List<PlaceTogetherDto>> GetPlaceTogethers()
        {
            // Not cached; each call hits the server and yields null when the request fails.
            var rest = await RestService.Get<List<PlaceTogetherDto>>("/services/app/place/GetPlaceTogethers");
            if (rest.Success)
            {
                return rest.Result;
            }

            return null;
        }

        public async Task<PlaceDto> GetPlaceProject(int placeId)
        {
            var dic = new Dictionary<string, string>();
            dic.Add("placeId", placeId.ToString());

            // Result is handed back without checking Success, so the caller gets whatever the
            // result object carries.
            var result = await RestService.Get<PlaceDto>("/services/app/place/ar_place", dic);
            var rest = result.Result;
            return rest;
        }


        public async Task<bool> IsComplete(int placeId)
        {
            var dic = new Dictionary<string, string>();
            dic.Add("placeId", placeId.ToString());

            // Result is handed back without checking Success, so the caller gets whatever the
            // result object carries.
            var result = await RestService.Get<bool>("/services/app/place/GetPlaceStates", dic);
            var rest = result.Result;
            return rest;
        }
        //点赞
        public async Task<AbpRestResult<bool>> SetLike(PointStateType type, int typeId)
        {
            // Both arguments travel in the query string and the POST has no body; the enum is sent
            // as its integer value, e.g. a type of 2 with typeId 7 gives
            // pointStateType=2&typeId=7.
            string url = string.Format("/services/app/Place/SetLike?pointStateType={0}&typeId={1}", ((int)type).ToString(), typeId.ToString());
            var result = await RestService.Post<bool>(url);
            AbpRestResult<bool> rest = result;
            return rest;
        }
        //看是否赞过
        public async Task<bool> GetLike(PointStateType type, int typeId)
        {
            var dic = new Dictionary<string, string>();
            dic.Add("pointStateType", ((int)type).ToString());
            dic.Add("typeId", typeId.ToString());

            // The enum and id go as query parameters; the returned flag is the Result of the
            // response.
            var result = await RestService.Get<bool>("/services/app/place/GetLike", dic);
            AbpRestResult<bool> rest = result;
            return rest.Result;
        }


        public async Task<int> GetLikeNums(PointStateType type, int typeId)
        {
            var dic = new Dictionary<string, string>();
            dic.Add("pointStateType", ((int)type).ToString());
            dic.Add("typeId", typeId.ToString());

            // Same parameters as GetLike, but it asks for a count.
            var result = await RestService.Get<int>("/services/app/place/GetLikeNums", dic);
            var rest = result.Result;

            return rest;
        }


        public async Task<List<CommentDto>> GetPlaceComments(CommentType type, int typeId)
        {
            var dic = new Dictionary<string, string>();
            dic.Add("commentType", ((int)type).ToString());
            dic.Add("typeId", typeId.ToString());

            // The comment type is sent as its integer value next to the target id.
            var result = await RestService.Get<List<CommentDto>>("/services/app/place/GetComments", dic);
            var rest = result.Result;

            return rest;
        }

        /// <summary>
        /// page and nums are passed through as strings; how the server counts pages is decided
        /// there.
        /// </summary>
        public async Task<List<CommentDto>> GetCommentsPage(CommentType type, int typeId, int page, int nums)
        {
            var dic = new Dictionary<string, string>();
            dic.Add("commentType", ((int)type).ToString());
            dic.Add("typeId", typeId.ToString());
            dic.Add("page", page.ToString());
            dic.Add("nums", nums.ToString());


            var result = await RestService.Get<List<CommentDto>>("/services/app/place/GetCommentsPage", dic);
            var rest = result.Result;

            return rest;
        }

        public async Task<int> GetCommentNums(CommentType type, int typeId)
        {
            var dic = new Dictionary<string, string>();
            dic.Add("commentType", ((int)type).ToString());
            dic.Add("typeId", typeId.ToString());


            var result = await RestService.Get<int>("/services/app/place/GetCommentNums", dic);
            var rest = result.Result;

            return rest;
        }


        public async Task<CommentDto> SetComment(CommentDto commentDto)
        {
            // The whole DTO is serialized to JSON and posted as the request body.
            string data = JsonConvert.SerializeObject(commentDto);
            var result = await RestService.Post<CommentDto>("/services/app/place/SetComment", data);
            if (result.Success)
            {
                Debug.Log("----评论成功");
                // The event goes out only after a successful post, so failed comments trigger no
                // task progress.
                Publish(new TriggerCommonTaskEvent {CommonTask = CommonTask.Place});
            }

            return result.Result;
        }


        /// <summary>
        /// Posts to the same SetComment endpoint and raises the same event as SetComment.
        /// </summary>
        public async Task<CommentDto> SetPlaceComment(CommentDto placeCommentDto)
        {
            string data = JsonConvert.SerializeObject(placeCommentDto);
            var result = await RestService.Post<CommentDto>("/services/app/place/SetComment", data);


            if (result.Success)
            {
                Debug.Log("----评论成功");
                Publish(new TriggerCommonTaskEvent {CommonTask = CommonTask.Place});
            }

            return result.Result;
        }


        /*浏览*/

        public async Task<bool> SetBrowse(PointStateType type, int typeId)
        {
            // Builds the query string in the URL from the enum's integer value and the id, posting
            // with no body.
            string url = string.Format("/services/app/place/SetBrowse?pointStateType={0}&typeId={1}", (int) type, typeId);
            var result = await RestService.Post<bool>(url);
            AbpRestResult<bool> rest = result;
            return rest.Result;
        }

        public async Task<int> GetBrowseNum(PointStateType type, int typeId)
        {
            var dic = new Dictionary<string, string>();
            dic.Add("pointStateType", ((int) type).ToString());
            dic.Add("typeId", typeId.ToString());

            // Reads the count from the GetBrowse endpoint using the same keys that SetBrowse
            // sends.
            var result = await RestService.Get<int>("/services/app/place/GetBrowse", dic);
            AbpRestResult<int> rest = result;
            return rest.Result;
        }

        #region PlaceExplore

        public async Task<PlaceExploreDto> GetPlaceExploreByPlaceId(int placeId)
        {
            var dic = new Dictionary<string, string>();
            dic.Add("placeId", placeId.ToString());
            // Asks the server every time; compare GetLocalPlaceExploreByPlaceId, which uses the
            // cached list.
            var result = await RestService.Get<PlaceExploreDto>("/services/app/place/GetPlaceExploreByPlaceId", dic);
            AbpRestResult<PlaceExploreDto> rest = result;
            return rest.Result;
        }

        public async Task<PlaceExploreDto> GetLocalPlaceExploreByPlaceId(int placeId)
        {
            // The full explore list is fetched once; a failed fetch leaves the field null so the
            // next call tries again.
            if (_allPlaceExplore == null)
            {
                var resultModels = await RestService.Get<List<PlaceExploreDto>>("/services/app/place/GetAllPlaceExplore");
                if (resultModels.Success)
                {
                    _allPlaceExplore = resultModels.Result;
                }
            }

            if (_allPlaceExplore != null)
            {
                for (int i = 0; i < _allPlaceExplore.Count; i++)
                {
                    // Matches on PlaceId rather than on the record's own id, returning the first
                    // hit or null.
                    if (_allPlaceExplore[i].PlaceId == placeId)
                    {
                        return _allPlaceExplore[i];
                    }
                }
            }

            return null;
        }

        public async Task<PlaceExploreDto> GetPlaceExploreByExploreId(int exploreId)
        {
            var dic = new Dictionary<string, string>();
            dic.Add("exploreId", exploreId.ToString());
            // Looks up by explore record id with no caching.
            var result = await RestService.Get<PlaceExploreDto>("/services/app/place/GetPlaceExploreByExploreId", dic);
            AbpRestResult<PlaceExploreDto> rest = result;
            return rest.Result;
        }

        #endregion
    }
}
