/*
 * Keeps the base item-controller behaviour; the override only calls through to the base.
 */
namespace TaldeTec
{
    public class WeatherItemController : WeatherItemControllerBase
    {
        public override void InitializeWeatherItem(WeatherItemViewModel viewModel)
        {
            base.InitializeWeatherItem(viewModel);
        }
    }
}
