/*
 * Loads the place list for one route into an AllPlaceThemeGui view model. An OpenPlaceThemeEvent
 * sets the route id and initialization stores the view model. Each Refresh then runs an async
 * fetch of explore entries and one texture per entry, building a PlaceThemeItemViewModel for each.
 * A version counter makes an older fetch stop once a newer one starts.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UniRx;
using UnityEngine;
using uFrame.IOC;

namespace TaldeTec {
    public class AllPlaceThemeGuiController : AllPlaceThemeGuiControllerBase {

        private AllPlaceThemeGuiViewModel _allPlaceThemeGuiViewModel;
        private int _routeId;
        /// <summary>
        /// Bumped by each fetch; a fetch that finds a different value after an await has been
        /// superseded and quits.
        /// </summary>
        private int _fetchVersion;
        
        [Inject]
        public ImageCacheService ImageCacheService { get; set; }
        public override void Setup() {
            base.Setup();
            this.OnEvent<OpenPlaceThemeEvent>().Subscribe(SetRoute);
        }

        /// <summary>
        /// The event and initialization can come in either order; both copy _routeId to the view
        /// model, so whichever comes second syncs it.
        /// </summary>
        private void SetRoute(OpenPlaceThemeEvent evt) {
            _routeId = evt.RouteId;
            
            if (_allPlaceThemeGuiViewModel != null) {
                _allPlaceThemeGuiViewModel.RouteId = _routeId;
            }
        }

        public override void InitializeAllPlaceThemeGui(AllPlaceThemeGuiViewModel viewModel) {
            base.InitializeAllPlaceThemeGui(viewModel);
            _allPlaceThemeGuiViewModel = viewModel;
            _allPlaceThemeGuiViewModel.RouteId = _routeId;
        }

        public override void Refresh(AllPlaceThemeGuiViewModel viewModel) {
            base.Refresh(viewModel);
            GetPlaces();
        }

        private async void GetPlaces() {
            // Route id 0 is the unset default, meaning no route has been chosen yet.
            if (_allPlaceThemeGuiViewModel == null || _routeId==0) {
                return;
            }
            _allPlaceThemeGuiViewModel.PlaceThemeItems.Clear();
            // Example: two quick refreshes take versions 1 and 2; when the first resumes, 1 != 2,
            // so it adds nothing.
            int version = ++_fetchVersion;
            List<ExploreDto> exploreDtos = await RouteService.Instance.GetRouteExploreByIdAsync(_routeId);
            if (version != _fetchVersion) {
                return;
            }
            for (int i = 0; i < exploreDtos.Count; i++) {
                PlaceThemeItemViewModel placeThemeItem = new PlaceThemeItemViewModel(EventAggregator);
                placeThemeItem.PlaceName = exploreDtos[i].Name;
                placeThemeItem.IsGet = exploreDtos[i].isComplete;
                // Textures load one at a time, so items keep the list's order and each appears
                // only after its image arrives.
                Texture2D texture2D =
                    await ImageCacheService.LoadTexture2DFromServer(exploreDtos[i].PlaceThemeImage);
                if (version != _fetchVersion) {
                    return;
                }
                placeThemeItem.PlaceIcon = texture2D;
                placeThemeItem.PlaceId = exploreDtos[i].Id;
                _allPlaceThemeGuiViewModel.PlaceThemeItems.Add(placeThemeItem);
            }

            
        }

        
    }
}
