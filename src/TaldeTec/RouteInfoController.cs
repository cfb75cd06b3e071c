/*
 * On refresh, replaces the displayed route name with the main route's name once the service
 * returns it.
 */
using UnityEngine;
using TaldeTec;
using uFrame.IOC;

namespace TaldeTec
{
    public class RouteInfoController : RouteInfoControllerBase
    {
        [Inject]
        public RouteService RouteService { get; set; }
        public override async void Refresh(RouteInfoViewModel viewModel)
        {
            base.Refresh(viewModel);
            viewModel.RouteName = await RouteService.GetMainRouteName();
        }
    }
}
