/*
 * Fills a ThemeAtlasGui view model with pictures for one route. An OpenThemeAtlasEvent supplies
 * the route id and initialization stores the view model. Each Refresh clears the list, fetches the
 * route's atlas record, splits it on commas and loads one texture per part. A version counter lets
 * a newer refresh cancel an older one at its next await.
 */
using System.Linq;
using UniRx;
using uFrame.IOC;
using UnityEngine;

namespace TaldeTec {
    public class ThemeAtlasGuiController : ThemeAtlasGuiControllerBase {

        /// <summary>
        /// Holds only the last initialized view model; GetAtlas fills this one whichever model
        /// Refresh received.
        /// </summary>
        private ThemeAtlasGuiViewModel _themeAtlasGuiViewModel;
        private int _routeId;
        private int _atlasLoadVersion;
        [Inject]
        public ImageCacheService ImageCacheService { get; set; }
        [Inject]
        public RouteService RouteService { get; set; }
        
        public override void Setup() {
            base.Setup();
            this.OnEvent<OpenThemeAtlasEvent>().Subscribe(SetAtlas);
        }

        private void SetAtlas(OpenThemeAtlasEvent evt) {
            _routeId = evt.RouteId;
            
            if (_themeAtlasGuiViewModel != null) {
                _themeAtlasGuiViewModel.RouteId = _routeId;
            }
        }

        public override void InitializeThemeAtlasGui(ThemeAtlasGuiViewModel viewModel) {
            base.InitializeThemeAtlasGui(viewModel);

            _themeAtlasGuiViewModel = viewModel;
            _themeAtlasGuiViewModel.RouteId = _routeId;
        }

        public override void Refresh(ThemeAtlasGuiViewModel viewModel) {
            base.Refresh(viewModel);
            GetAtlas();
        }

        private async void GetAtlas() {
            if (_themeAtlasGuiViewModel == null || _routeId == 0) {
                return;
            }
            _themeAtlasGuiViewModel.ThemeAtlasItems.Clear();
            // A fetch that later finds a different counter value has been superseded and returns
            // without touching the list.
            int version = ++_atlasLoadVersion;

            ThemeAtlaDto themeAtlaDto = await RouteService.GetThemeAtlaByRouteId(_routeId);
            if (version != _atlasLoadVersion) {
                return;
            }
            // Example: Atlas "a.png,b.png" gives two entries, loaded in that order, with one item
            // each.
            var index = themeAtlaDto.Atlas.Split(',').ToList();
            for (int i = 0; i < index.Count; i++) {
                ThemeAtlasItemViewModel themeAtlasItem = new ThemeAtlasItemViewModel(EventAggregator);
                Texture2D texture2D = await ImageCacheService.LoadTexture2DFromServer(index[i]);
                if (version != _atlasLoadVersion) {
                    return;
                }
                themeAtlasItem.Picture = texture2D;
                _themeAtlasGuiViewModel.ThemeAtlasItems.Add(themeAtlasItem);
            }
        }
    }
}
