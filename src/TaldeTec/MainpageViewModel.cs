/*
 * MainpageViewModel adds nothing to its base; it only forwards the event aggregator.
 */
namespace TaldeTec {
    
    
    

    
    
    public class MainpageViewModel : MainpageViewModelBase {
        
        public MainpageViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
