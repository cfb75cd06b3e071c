/*
 * Passes the event aggregator to its base class and adds nothing else.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class OneAwardViewModel : OneAwardViewModelBase
    {
        public OneAwardViewModel(IEventAggregator aggregator)
            : base(aggregator)
        {
        }
    }
}
