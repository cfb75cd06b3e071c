/*
 * Passes the event aggregator to its base class, adding no behavior.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class ShowAwardGuiViewModel : ShowAwardGuiViewModelBase
    {
        public ShowAwardGuiViewModel(IEventAggregator aggregator)
            : base(aggregator)
        {
        }        
    }
}
