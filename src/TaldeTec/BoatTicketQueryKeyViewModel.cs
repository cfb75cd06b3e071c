/*
 * Concrete view model for a boat ticket query key, adding nothing to
 * BoatTicketQueryKeyViewModelBase beyond passing the event aggregator.
 */
namespace TaldeTec
{
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Services;
    
    public class BoatTicketQueryKeyViewModel : BoatTicketQueryKeyViewModelBase
    {
        
        public BoatTicketQueryKeyViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
