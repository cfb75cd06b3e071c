/*
 * Resolves typed search text to a place or a public facility. When the Search view model is
 * initialized, it builds an in-memory list from PlaceService and PublicPlaceService. On
 * SearchPlaceEvent it looks the name up, records the hit in SettingService's history and publishes
 * events that select the guide button and the place. Lookups see only the entries added so far,
 * since the list is filled asynchronously after initialization returns.
 */
using uFrame.MVVM;
using UniRx;
using FensaBex.TaldeTec;

namespace TaldeTec
{
    public partial class SearchController : SearchControllerBase
    {
        private SearchViewModel _viewModel;

        [uFrame.IOC.Inject]
        public SettingService SettingService { get; set; }
        
        [uFrame.IOC.Inject]
        public PlaceService PlaceService { get; set; }
        
        [uFrame.IOC.Inject]
        public PublicPlaceService PublicPlaceService { get; set; }

        /// <summary>
        /// Subscriptions are made once, when the controller loads.
        /// </summary>
        public override void Loaded()
        {
            base.Loaded();
            this.OnEvent<SetSearchDataEvent>().Subscribe(RefreshPlaceData);
            this.OnEvent<SearchPlaceEvent>().Subscribe(SearchPlace);
            this.OnEvent<DeleteHistoryEvent>().Subscribe(p =>
            {
                SettingService.ClearSearchHistory();
            });
        }

        public override void InitializeSearch(SearchViewModel viewModel)
        {
            base.InitializeSearch(viewModel);
            InitSearchData();
        }

        /// <summary>
        /// Holds every searchable name; cleared and refilled by InitSearchData and read by
        /// SearchPlace.
        /// </summary>
        private readonly System.Collections.Generic.List<SearchData> _searchList = new System.Collections.Generic.List<SearchData>();

        /// <summary>
        /// No facility type appears under two keys, so each facility enters the search list at most
        /// once, and facilities of an unlisted type are never added.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<PlaceType, System.Collections.Generic.List<PublicPlaceType>> _publicPlaceRelationship =
            new System.Collections.Generic.Dictionary<PlaceType, System.Collections.Generic.List<PublicPlaceType>>
            {
                {PlaceType.Tenancy, new System.Collections.Generic.List<PublicPlaceType>{
                    PublicPlaceType.PortableBattery,
                    PublicPlaceType.Umbrella,
                    PublicPlaceType.Pram,
                }},
                {PlaceType.Toilet, new System.Collections.Generic.List<PublicPlaceType>{
                    PublicPlaceType.Toilet,
                }},
                {PlaceType.Traffic, new System.Collections.Generic.List<PublicPlaceType>{
                    PublicPlaceType.Powercar,
                    PublicPlaceType.Steamer,
                }},
                {PlaceType.Photo, new System.Collections.Generic.List<PublicPlaceType>{
                    PublicPlaceType.Photo,
                }},
                {PlaceType.Online, new System.Collections.Generic.List<PublicPlaceType>{
                    PublicPlaceType.Online,
                }},
            };

        /// <summary>
        /// Fills _searchList with every place, as PlaceType.Place, and every public facility, under each
        /// PlaceType whose list in _publicPlaceRelationship holds the facility's type.
        /// </summary>
        private async void InitSearchData()
        {
            _searchList.Clear();
            // Places are added first, so on a duplicate name SearchPlace's Find returns the place
            // rather than a facility.
            var places = await PlaceService.GetAllPlaces();
            if (places != null)
            {
                foreach (var place in places)
                {
                    _searchList.Add(new SearchData() {Type = PlaceType.Place, PlaceId = place.Id, Name = place.Name});
                }
            }

            var publicPlaces = await PublicPlaceService.GetPublicPlaces(true);
            if (publicPlaces != null)
            {
                foreach (var publicPlace in publicPlaces)
                {
                    foreach (var relationship in _publicPlaceRelationship)
                    {
                        // Example: a facility whose Type casts to PublicPlaceType.Umbrella matches
                        // only the Tenancy entry and is added once with Type Tenancy. A null
                        // result from either service just skips that half.
                        if (relationship.Value.Contains((PublicPlaceType)publicPlace.Type))
                        {
                            _searchList.Add(new SearchData() {Type = relationship.Key, PlaceId = publicPlace.Id, Name = publicPlace.Name});
                        }
                    }
                }
            }
        }

        private void RefreshPlaceData(SetSearchDataEvent evt)
        {
            // Ignores the event's content and republishes the stored history.
            Publish(new RefreshSearchHistoryEvent(){Historys = SettingService.GetSearchHistory()});
        }

        private void SearchPlace(SearchPlaceEvent evt)
        {
            // Uses an exact, case-sensitive, culture-aware comparison; the first matching entry
            // wins.
            var rst = _searchList.Find(p => string.Compare(p.Name, evt.SearchName) == 0);
            if (rst != null)
            {
                // The callback gets true only on a hit; on a miss it is not invoked, and a hint is
                // published instead.
                evt.SearchCallback?.Invoke(true);
                SettingService.CacheSearchHistory(rst);
                Publish(new ChooseGuideBtnEvent(){Type = rst.Type});
                // PlaceId holds either a place id or a facility id, so Type decides which click
                // event carries it.
                if (rst.Type == PlaceType.Place)
                {
                    Publish(new ClickPlaceEvent(){PlaceId = rst.PlaceId});
                }
                else
                {
                    Publish(new ClickPublicPlaceEvent(){PublicPlaceId = rst.PlaceId});
                }
            }
            else
            {
                Publish(new SimpleClasses.ShowHintCommand("请输入正确的景点或名称"));
            }
        }
    }
}
