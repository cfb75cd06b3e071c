/*
 * Controller for a travel note label item; both initialization and ClickNote only call the base
 * implementations, adding no behavior of their own.
 */
namespace TaldeTec
{
    public class TravelNoteLabelItemController : TravelNoteLabelItemControllerBase
    {
        public override void InitializeTravelNoteLabelItem(TravelNoteLabelItemViewModel viewModel)
        {
            base.InitializeTravelNoteLabelItem(viewModel);
        }

        public override void ClickNote(TravelNoteLabelItemViewModel viewModel)
        {
            base.ClickNote(viewModel);
        }
    }
}
