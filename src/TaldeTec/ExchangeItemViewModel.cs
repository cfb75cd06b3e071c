/*
 * Concrete exchange item view model that adds no members and only passes the event aggregator to
 * its base.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class ExchangeItemViewModel : ExchangeItemViewModelBase
    {
        
        public ExchangeItemViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
