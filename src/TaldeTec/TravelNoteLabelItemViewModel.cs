/*
 * Concrete travel note label item view model; it forwards the event aggregator to
 * TravelNoteLabelItemViewModelBase and adds nothing.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    
    
    public class TravelNoteLabelItemViewModel : TravelNoteLabelItemViewModelBase
    {
        
        public TravelNoteLabelItemViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
