/*
 * Overrides item initialization only to call the base implementation, adding no behavior of its
 * own.
 */
using UnityEngine;
using TaldeTec;
using Assets.Code.Route;
using AltaRa.DTO;

namespace TaldeTec
{
    public class ExploreItemController : ExploreItemControllerBase
    {

        public override void InitializeExploreItem(ExploreItemViewModel viewModel)
        {
            base.InitializeExploreItem(viewModel);
        }
    }
}
