/*
 * Fills and drives the route picker. RefrshRoute builds one item per route in the main area plus a
 * trailing jump entry. SetMainRoute stores the chosen route, updates each item's selection flag
 * and announces the change through events, and ResetMainRouteWhenLogin reapplies the route saved
 * in SettingService. Both worker methods are async void, so callers continue before they finish
 * and the view relies on IsRefreshView.
 */
using UnityEngine;
using TaldeTec;
using uFrame.IOC;
using uFrame.MVVM;

namespace TaldeTec
{
    public class RouteElementController : RouteElementControllerBase
    {
        private const string ExploreCompleteStr = "{0}/{1}";
        [Inject]
        public RouteService RouteService { get; set; }
        [Inject]
        public SettingService SettingService { get; set; }
        public override async void RefrshRoute(RouteElementViewModel viewModel)
        {
            base.RefrshRoute(viewModel);
            viewModel.RouteItems.Clear();
            // The current main route id is read before the lists load and decides which item
            // starts out selected.
            int routeId = RouteService.GetMainRouteId();
            var routeDtos = await RouteService.GetMainAreaRoute();
            var routeExploresSimpleDtos = await RouteService.GetAllAreaRouteExploreState();
            for (int i = 0; i < routeDtos.Count; i++)
            {
                var routeViewModel = this.CreateViewModel<RouteItemViewModel>();
                routeViewModel.Name = routeDtos[i].Name;
                routeViewModel.RouteId = routeDtos[i].Id;
                routeViewModel.Intro = routeDtos[i].Introduction;
                routeViewModel.Time = routeDtos[i].RecommendTime;
                routeViewModel.RouteType = (int)routeDtos[i].RouteType;
                routeViewModel.IsChoose = (routeDtos[i].Id == routeId);
                viewModel.RouteItems.Add(routeViewModel);
                // Progress is matched to routes by list position, not by id, so both lists must
                // share one order; routes past the end of the state list keep their default
                // Process and PlaceCount.
                if (routeExploresSimpleDtos != null && routeExploresSimpleDtos.Count > i)
                {
                    var routeExploresSimpleDto = routeExploresSimpleDtos[i];
                    routeViewModel.Process = string.Format(ExploreCompleteStr,
                        routeExploresSimpleDto.CompleteCount, routeExploresSimpleDto.ExploreCount);
                    routeViewModel.PlaceCount = routeExploresSimpleDto.ExploreCount;
                }
            }
            //跳转路线
            if (viewModel.RouteItems.Count == routeDtos.Count)
            {
                var gotoGuideViewModel = this.CreateViewModel<RouteItemViewModel>();
                // RouteId -1 marks this extra entry as the jump item rather than a real route.
                gotoGuideViewModel.RouteId = -1;
                viewModel.RouteItems.Add(gotoGuideViewModel);
            }

            viewModel.IsRefreshView=true;
        }


        public override void ResetMainRouteWhenLogin(RouteElementViewModel viewModel)
        {
            base.ResetMainRouteWhenLogin(viewModel);
            // SetMainRoute is not awaited, so this returns before the route has been saved.
            SetMainRoute(viewModel, SettingService.MainRouteId);
        }

        public override async void SetMainRoute(RouteElementViewModel viewModel, int routeId)
        {
            base.SetMainRoute(viewModel, routeId);
            await RouteService.SetMainRoute(routeId);
            for (int i = 0; i < viewModel.RouteItems.Count; i++)
            {
                if (viewModel.RouteItems[i].RouteId == routeId)
                {
                    // Events are published only when a listed item matches routeId; an id missing
                    // from RouteItems is still saved, but every selection flag is cleared and no
                    // events are raised.
                    Publish(new RefreshExploreListEvent());
                    Publish(new ClickSelectPathEvent { RouteId = routeId });
                    Publish(new ResetMainRouteNameEvent());
                    Publish(new CloseGuideListEvent { IsClearChooseState = true});
                    viewModel.RouteItems[i].IsChoose = true;
                }
                else
                {
                    viewModel.RouteItems[i].IsChoose = false;
                }
            }

            viewModel.IsRefreshView = true;
        }

    }
}
