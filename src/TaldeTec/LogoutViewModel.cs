/*
 * Concrete logout view model that only passes the event aggregator to its base.
 */
using uFrame.Kernel;

namespace TaldeTec
{ 
    public class LogoutViewModel : LogoutViewModelBase
    {
        
        public LogoutViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
