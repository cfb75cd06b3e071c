/*
 * Concrete user-grade view model that only forwards the event aggregator to
 * UserCenterGradeViewModelBase.
 */
using uFrame.Kernel;
using uFrame.MVVM;
namespace TaldeTec{
public partial class UserCenterGradeViewModel : UserCenterGradeViewModelBase {
        
        public UserCenterGradeViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
