/*
 * Concrete version view model; its constructor only forwards the aggregator to its base.
 */
using uFrame.Kernel;
using uFrame.MVVM;
namespace TaldeTec{
public partial class VersionViewModel : VersionViewModelBase {
        
        public VersionViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
