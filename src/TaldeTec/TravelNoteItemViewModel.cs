/*
 * Subclass of TravelNoteItemViewModelBase whose only member is a constructor forwarding the
 * aggregator.
 */
namespace TaldeTec
{
    
    
    public class TravelNoteItemViewModel : TravelNoteItemViewModelBase
    {
        
        public TravelNoteItemViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
