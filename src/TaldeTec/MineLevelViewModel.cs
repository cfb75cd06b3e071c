/*
 * Concrete level view model that only passes the aggregator to its base.
 */
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class MineLevelViewModel : MineLevelViewModelBase
    {
        public MineLevelViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
