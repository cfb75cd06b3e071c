/*
 * Concrete weather view model that adds nothing to its base beyond the constructor.
 */
namespace TaldeTec
{
    using uFrame.MVVM;
    using uFrame.Kernel;
    public class WeatherViewModel : WeatherViewModelBase
    {
        public WeatherViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
