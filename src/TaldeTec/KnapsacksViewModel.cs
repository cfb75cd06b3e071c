using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using Invert.StateMachine;
using uFrame.Json;
using Invert.uFrame.Status;
using Invert.IOC;
using uFrame.Kernel.Serialization;
using Invert.Data;
namespace TaldeTec{ 
    /// <summary>
    /// Concrete knapsack view model; it only forwards the aggregator and adds nothing to the
    /// generated base type.
    /// </summary>
    public class KnapsacksViewModel : KnapsacksViewModelBase {
        
        public KnapsacksViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
