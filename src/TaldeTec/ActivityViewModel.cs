/*
 * Concrete activity view model that only passes the event aggregator to ActivityViewModelBase,
 * where its index and commands live.
 */
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using uFrame.MVVM.Services;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;

namespace TaldeTec {
    public class ActivityViewModel : ActivityViewModelBase {
        
        public ActivityViewModel (uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
