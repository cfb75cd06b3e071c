/*
 * Controller for a hotel label item; initialization and the Click command both just defer to the
 * base controller with no added behavior.
 */
namespace TaldeTec
{
    public class TravelHotelLabelItemController : TravelHotelLabelItemControllerBase
    {
        public override void InitializeTravelHotelLabelItem(TravelHotelLabelItemViewModel viewModel)
        {
            base.InitializeTravelHotelLabelItem(viewModel);
        }

        public override void Click(TravelHotelLabelItemViewModel viewModel)
        {
            base.Click(viewModel);
        }
    }
}
