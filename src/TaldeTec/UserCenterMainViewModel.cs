/*
 * Concrete user-center main view model that only forwards the aggregator to its base.
 */
using uFrame.Kernel;
using uFrame.MVVM;
namespace TaldeTec{
public partial class UserCenterMainViewModel : UserCenterMainViewModelBase {
        
        public UserCenterMainViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
