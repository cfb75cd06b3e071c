/*
 * Fills a ThemeGui view model with a route's name, introduction and formatted play time when
 * Refresh runs, fetched by the model's RouteId.
 */
using Newtonsoft.Json;
using UniRx;
using uFrame.IOC;
using UnityEngine;

namespace TaldeTec {
    public class ThemeGuiController : ThemeGuiControllerBase {

        /// <summary>
        /// Format template whose {0} slot takes the route's RecommendTime.
        /// </summary>
        private const string TimeStr = "预计游玩时长{0}分钟";
        [Inject]
        public RouteService RouteService { get; set; }
        
        public override void Refresh(ThemeGuiViewModel viewModel) {
            GetRouteTheme(viewModel);
        }

        private async void GetRouteTheme(ThemeGuiViewModel viewModel) {
            RouteDto routeDto = await RouteService.GetRouteById(viewModel.RouteId);
            viewModel.PlayTime = string.Format(TimeStr,routeDto.RecommendTime);
            viewModel.Name = routeDto.Name;
            viewModel.Introduction = routeDto.Introduction;
        }
    }
}
