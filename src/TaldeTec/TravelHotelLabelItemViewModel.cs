/*
 * Concrete hotel label item view model; it forwards the event aggregator to
 * TravelHotelLabelItemViewModelBase and adds nothing.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    
    
    public class TravelHotelLabelItemViewModel : TravelHotelLabelItemViewModelBase
    {
        
        public TravelHotelLabelItemViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
