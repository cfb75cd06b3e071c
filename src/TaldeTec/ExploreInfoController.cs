/*
 * On refresh, looks up the explore whose id arrives as arg and shows its name inside a fixed
 * address template.
 */
using UnityEngine;
using TaldeTec;
using uFrame.IOC;
using DG.Tweening;

namespace TaldeTec
{
    public class ExploreInfoController : ExploreInfoControllerBase
    {
        private const string AddressStr = "老城厢·{0}";
        [Inject]
        public RouteService RouteService { get; set; }

        public override async  void Refresh(ExploreInfoViewModel viewModel, int arg)
        {
            base.Refresh(viewModel, arg);
            ExploreDto exploreDto = await RouteService.GetLocalExploreById(arg);
            // A missing explore leaves the previous ExploreName in place.
            if (exploreDto != null) viewModel.ExploreName = string.Format(AddressStr, exploreDto.Name);
        }
    }
}
