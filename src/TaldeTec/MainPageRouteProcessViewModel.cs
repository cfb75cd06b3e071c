namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.Json;
    using uFrame.MVVM;
    
    
    /// <summary>
    /// Place for custom route-progress view model logic; none is added yet.
    /// </summary>
    public class MainPageRouteProcessViewModel : MainPageRouteProcessViewModelBase
    {
        
        public MainPageRouteProcessViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
