/*
 * Concrete user-settings view model that only forwards the event aggregator to its base.
 */
using uFrame.Kernel;
using uFrame.MVVM;
namespace TaldeTec{
public partial class UserSettingViewModel : UserSettingViewModelBase {
        
        public UserSettingViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
