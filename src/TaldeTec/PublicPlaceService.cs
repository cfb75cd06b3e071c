/*
 * Caches public places fetched from MapAreaService both as a flat list and in buckets keyed by
 * SettingService.MainAreaId and then by place type. Setup publishes the instance through the
 * static Instance field and starts the flat list empty. GetPublicPlaces refetches when the list is
 * empty or on request, GetPublicPlacesById scans the flat list, and GetPublicPlacesByType fills
 * each bucket once while also merging every fetched place into the flat list.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    public class PublicPlaceService : SystemService
    {
        
        private List<PublicPlaceDto>  _publicPlaceDtos;
        
        

        /// <summary>
        /// This class only adds buckets and never removes or replaces one, and
        /// GetPublicPlacesByType ignores isNew, so a filled bucket keeps its first contents.
        /// </summary>
        private readonly Dictionary<int, Dictionary<int, List<PublicPlaceDto>>> _areaPublicPlacesMap = new Dictionary<int, Dictionary<int, List<PublicPlaceDto>>>();
        [Inject]
        public SettingService SettingService { get; set; }
        [Inject]
        public RestService RestService { get; set; }
        [Inject]
        public MapAreaService MapAreaService { get; set; }

        public static PublicPlaceService Instance;
        public override void Setup()
        {
            base.Setup();
            Instance = this;
            // The list starts empty rather than null; GetPublicPlaces fetches while it is empty.
            _publicPlaceDtos = new List<PublicPlaceDto>();
        }
        /// <summary>
        /// Fetches from MapAreaService when the list is null or empty or isNew is true. Otherwise it
        /// returns the same list instance every time, so callers share it.
        /// </summary>
        public async Task<List<PublicPlaceDto>> GetPublicPlaces(bool isNew = false)
        {
            if(_publicPlaceDtos == null || _publicPlaceDtos.Count == 0 || isNew)
            {
                _publicPlaceDtos = await MapAreaService.GetAllPublicPlace();
                
            }
            return _publicPlaceDtos;
        }

        public async Task<PublicPlaceDto> GetPublicPlacesById(int id, bool isNew = false)
        {
            // Only a null list or isNew triggers a fetch here; an empty list is scanned as it is,
            // so right after Setup the lookup returns null unless a fetch has already happened.
            if (_publicPlaceDtos == null || isNew)
            {
                await GetPublicPlaces(isNew);
            }

            // The linear scan returns the first match, so with duplicate ids the earlier entry
            // wins.
            for (int i = 0; i < _publicPlaceDtos.Count; i++)
            {
                if (_publicPlaceDtos[i].Id == id)
                {
                    return _publicPlaceDtos[i];
                }
            }
            return null;
        }

        public async Task<List<PublicPlaceDto>> GetPublicPlacesByType(int type, bool isNew = false)
        {
            // The area id is read before the await, so results land in the bucket of the area that
            // was current when the call began.
            var mainAreaId = SettingService.MainAreaId;
            if (!_areaPublicPlacesMap.ContainsKey(mainAreaId))
            {
                _areaPublicPlacesMap.Add(mainAreaId, new Dictionary<int, List<PublicPlaceDto>>());              
            }
            if (!_areaPublicPlacesMap[mainAreaId].ContainsKey(type))
            {
                // Fetches places of every type and then keeps those whose Type equals type; for
                // example, fetched types 1, 2 and 1 give a type-1 bucket of two.
                var dtos = await MapAreaService.GetAllPublicPlace();
                // The key is checked again because another call may have added the bucket while
                // this one awaited.
                if (dtos != null && !_areaPublicPlacesMap[mainAreaId].ContainsKey(type))
                {
                    _areaPublicPlacesMap[mainAreaId].Add(type, new List<PublicPlaceDto>());
                    for (int i = 0; i < dtos.Count; i++)
                    {
                        if (dtos[i].Type == type)
                        {
                            _areaPublicPlacesMap[mainAreaId][type].Add(dtos[i]);
                        }
                        // Every fetched place not already in the flat list is appended to it, not
                        // only the places of the requested type.
                        if (_publicPlaceDtos.Find(p => p.Id == dtos[i].Id) == null)
                            _publicPlaceDtos.Add(dtos[i]);
                    }

                }
            }

            // A type with no matching places still gets an empty bucket, so null comes back only
            // when the fetch returned null.
            if(_areaPublicPlacesMap[mainAreaId].ContainsKey(type))
                return _areaPublicPlacesMap[mainAreaId][type];
            return null;
        }
    }
}
