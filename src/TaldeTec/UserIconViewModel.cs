/*
 * Concrete user-icon view model; it only forwards the aggregator to its base.
 */
using uFrame.Kernel;
using uFrame.MVVM;
namespace TaldeTec{
public partial class UserIconViewModel : UserIconViewModelBase {
        
        public UserIconViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
