/*
 * Keeps the main page's route progress display current: setup subscribes to the refresh event,
 * initialization stores the view model, and each refresh event loads the route name and
 * exploration counts from the route service into that view model.
 */
using System;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public partial class MainPageRouteProcessController : MainPageRouteProcessControllerBase
    {
        private MainPageRouteProcessViewModel _viewModel;
        /// <summary>
        /// Last route whose name was shown, so refreshes for the same route skip the name lookup.
        /// </summary>
        private int _routeId;
        [Inject]
        public RouteService RouteService { get; set; }
        public override void Setup()
        {
            base.Setup();
            this.OnEvent<MainPageRouteProcessRefresEvent>().Subscribe(RefreshProcess);
        }

        public override async void InitializeMainPageRouteProcess(MainPageRouteProcessViewModel viewModel)
        {
            base.InitializeMainPageRouteProcess(viewModel);
            _viewModel = viewModel;
        }

        /// <summary>
        /// 刷新进度
        /// </summary>
        /// <param name="evt"></param>
        private async void RefreshProcess(MainPageRouteProcessRefresEvent evt)
        {
            // Refresh events that arrive before initialization has stored the view model are
            // dropped.
            if (_viewModel == null)
            {
                return;
            }
            if (evt.RouteId == 0)
            {
                evt.RouteId = RouteService.GetMainRouteId(); //防止设置成主路线时routeid未能及时赋值
            }
            if (_routeId != evt.RouteId)
            {
                var route = await RouteService.GetRouteById(evt.RouteId);
                // Returning here leaves _routeId unchanged, so the next event for this route
                // retries the name lookup.
                if (route == null)
                    return;
                _viewModel.RouteName = route.Name;
            }
            _routeId = evt.RouteId;
            var processDto = await RouteService.GetRouteExploresState(evt.RouteId);
            var complete = 0;
            var total = 0;
            if (processDto != null)
            {
                complete = processDto.Complete;
                total = processDto.ExploreCount;
            }
            _viewModel.ProcessStr = $"{complete}/{total}";
            // A zero total gives 0 instead of dividing by zero; for example, 3 of 12 explored
            // shows "3/12" and a value of 0.25.
            _viewModel.ProcessValue = total == 0 ? 0 : (float)complete / (float)total;
        }
    }

}
