/*
 * Concrete personal-info view model whose constructor only forwards the event aggregator to its
 * base.
 */
using uFrame.Kernel;
using uFrame.MVVM;
namespace TaldeTec{
public partial class PersonalInfoViewModel : PersonalInfoViewModelBase {
        
        public PersonalInfoViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
