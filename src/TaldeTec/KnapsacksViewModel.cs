/*
 * Concrete view model that only forwards the event aggregator to KnapsacksViewModelBase and adds
 * no members of its own.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.Json;
using uFrame.Kernel.Serialization;
namespace TaldeTec{ 
    public class KnapsacksViewModel : KnapsacksViewModelBase {
        
        public KnapsacksViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
