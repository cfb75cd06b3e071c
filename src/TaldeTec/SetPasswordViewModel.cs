/*
 * Concrete set-password view model that only passes the event aggregator to its base.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class SetPasswordViewModel : SetPasswordViewModelBase
    {
        public SetPasswordViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
