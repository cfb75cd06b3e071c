/*
 * Concrete activity common-task view model that only forwards the event aggregator to
 * ActivityCommonTaskViewModelBase, which holds the task list and the GetTasks command.
 */
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using uFrame.MVVM.Services;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;

namespace TaldeTec {
    public class ActivityCommonTaskViewModel : ActivityCommonTaskViewModelBase {
        
        public ActivityCommonTaskViewModel (uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
