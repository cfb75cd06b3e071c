/*
 * Controller for a travel note list item; initialization and the ClickNote command pass straight
 * through to the base controller.
 */
namespace TaldeTec
{
    public class TravelNoteItemController : TravelNoteItemControllerBase
    {
        public override void InitializeTravelNoteItem(TravelNoteItemViewModel viewModel)
        {
            base.InitializeTravelNoteItem(viewModel);
        }

        public override void ClickNote(TravelNoteItemViewModel viewModel)
        {
            base.ClickNote(viewModel);
        }
    }
}
