/*
 * Adds nothing to its base class; the constructor only passes the aggregator through.
 */
namespace TaldeTec
{
    public class TravelNoteGuiViewModel : TravelNoteGuiViewModelBase
    {
        public TravelNoteGuiViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
