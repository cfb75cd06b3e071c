/*
 * Concrete boat ticket item view model that only passes the event aggregator to
 * BoatTicketItemViewModelBase.
 */
namespace TaldeTec
{
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Services;
    
    public class BoatTicketItemViewModel : BoatTicketItemViewModelBase
    {
        
        public BoatTicketItemViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
