/*
 * Fills the user-center view model's count fields, each as a string. Route, place and signet
 * counts are requested separately through the overrides, each calling the base handler first. The
 * signet handler also writes PlaceCount.
 */
using Assets.Code.UserCenter.Services;
using uFrame.IOC;
using UnityEngine;

namespace TaldeTec
{
    public class UserCenterMainController : UserCenterMainControllerBase
    {
        /// <summary>
        /// Drag a service here to have access to it when this controller method is executed.
        /// </summary>
        [Inject]
        public RouteService RouteService;

        [Inject]
        public UserService UserService;

        public override void InitializeUserCenterMain(UserCenterMainViewModel viewModel)
        {
            base.InitializeUserCenterMain(viewModel);
        }

        /// <summary>
        /// The count is formatted from a local that starts at 0 and stays 0 on both sides of the
        /// login check.
        /// </summary>
        public override void GetRouteCount(UserCenterMainViewModel viewModel)
        {
            base.GetRouteCount(viewModel);
            var routeCount = 0;
            if (UserService.IsLogin())
            {
            }
            viewModel.RouteCount = routeCount.ToString();
        }

        public override void GetPlaceCount(UserCenterMainViewModel viewModel)
        {
            base.GetPlaceCount(viewModel);
        }

        /// <summary>
        /// PlaceCount is overwritten with the signet count here, so running this after
        /// GetPlaceCount replaces whatever that handler set.
        /// </summary>
        public override void GetUserSignetCount(UserCenterMainViewModel viewModel)
        {
            base.GetUserSignetCount(viewModel);
            viewModel.UserSignetCount = "0";
            viewModel.PlaceCount = viewModel.UserSignetCount;
        }
    }
}
