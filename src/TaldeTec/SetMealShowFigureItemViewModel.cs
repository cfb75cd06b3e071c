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
    /// Concrete map figure entry type; it only forwards the aggregator and uses the generated base
    /// for every property.
    /// </summary>
    public class SetMealShowFigureItemViewModel : SetMealShowFigureItemViewModelBase {
        
        public SetMealShowFigureItemViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
