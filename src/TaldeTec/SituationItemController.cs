/*
 * Adds nothing to SituationItemControllerBase; the override only calls the base.
 */
using UnityEngine;

namespace TaldeTec
{
    public class SituationItemController : SituationItemControllerBase
    {
        public override void InitializeSituationItem(SituationItemViewModel viewModel)
        {
            base.InitializeSituationItem(viewModel);
        }
    }
}
