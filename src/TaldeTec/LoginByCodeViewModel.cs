/*
 * Concrete login-by-code view model that only passes the event aggregator to its base.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class LoginByCodeViewModel : LoginByCodeViewModelBase
    {
        
        public LoginByCodeViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
