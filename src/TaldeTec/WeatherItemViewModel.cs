using TaldeTec;
using uFrame.Kernel;

namespace TaldeTec
{
/// <summary>
///     This can be used for organization purposes.  Combining different ViewModel parts into a
///     single file by ViewModel name.
/// </summary>
public class WeatherItemViewModel : WeatherItemViewModelBase {
    /// <summary>
    /// Passes the aggregator on so property changes can publish events.
    /// </summary>
    public WeatherItemViewModel(IEventAggregator aggregator)
        : base(aggregator) {
    }
}
}
