/*
 * Concrete third-party login view model that only passes the event aggregator to its base.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class ThirdLoginViewModel : ThirdLoginViewModelBase
    {
        public ThirdLoginViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
