/*
 * Subclass of ClickPlaceControllerBase whose two overrides only forward to the base, which
 * registers the view model and leaves showContent empty.
 */
using UnityEngine;
namespace TaldeTec
{
    public class ClickPlaceController : ClickPlaceControllerBase
    {
        public override void InitializeClickPlace(ClickPlaceViewModel viewModel)
        {
            base.InitializeClickPlace(viewModel);
        }


        public override void showContent(ClickPlaceViewModel viewModel, int arg)
        {
            base.showContent(viewModel, arg);
        }
    }


}
