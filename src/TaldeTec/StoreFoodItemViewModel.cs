/*
 * Concrete store food item view model that only forwards the event aggregator to
 * StoreFoodItemViewModelBase and adds nothing.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    
    
    public class StoreFoodItemViewModel : StoreFoodItemViewModelBase
    {
        
        public StoreFoodItemViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
