/*
 * Concrete nickname view model whose constructor only forwards the event aggregator to its base.
 */
using uFrame.Kernel;
using uFrame.MVVM;
namespace TaldeTec{
public partial class UserNicknameViewModel : UserNicknameViewModelBase {
        
        public UserNicknameViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
