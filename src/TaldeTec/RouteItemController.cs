/*
 * Overrides route item initialization only to call the base implementation, adding no behavior of
 * its own.
 */
using UnityEngine;
using TaldeTec;
using Assets.Code.Route;
using AltaRa.DTO;

namespace TaldeTec
{
    public class RouteItemController : RouteItemControllerBase
    {
        public override void InitializeRouteItem(RouteItemViewModel viewModel)
        {
            base.InitializeRouteItem(viewModel);
        }
    }
}
