/*
 * View model for user sign state; it adds nothing to UserSignViewModelBase and only forwards the
 * event aggregator.
 */
namespace TaldeTec
{
	using UniRx; 
	using uFrame; 
	using uFrame.Kernel; 
	using uFrame.Kernel.Serialization; 
	using uFrame.MVVM; 
	using uFrame.MVVM.ViewModels; 
	using uFrame.MVVM.Services; 
	using TaldeTec; 
	
	
	
    public class UserSignViewModel : UserSignViewModelBase
    {
        
        public UserSignViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
