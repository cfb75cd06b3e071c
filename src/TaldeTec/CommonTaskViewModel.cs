/*
 * A concrete view model for one common-task entry that adds nothing to its base and only passes
 * the event aggregator through.
 */
namespace TaldeTec {
    using UnityEngine;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Views;
    using uFrame.Kernel.Serialization;
    
    
    public class CommonTaskViewModel : CommonTaskViewModelBase {
        
        public CommonTaskViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
