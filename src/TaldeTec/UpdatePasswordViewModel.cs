/*
 * Concrete view model for password updates; it only passes the event aggregator to
 * UpdatePasswordViewModelBase, which holds the properties, the command and the serialization.
 */
namespace TaldeTec {
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using UniRx;
    using UnityEngine;
    
    
    public class UpdatePasswordViewModel : UpdatePasswordViewModelBase {
        
        public UpdatePasswordViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
