/*
 * Concrete login view model that only passes the event aggregator to its base.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class LoginViewModel : LoginViewModelBase
    {
        
        public LoginViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
