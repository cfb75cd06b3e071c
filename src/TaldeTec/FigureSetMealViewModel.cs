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
    /// Concrete bundle screen view model; it adds nothing and relies on the generated base for
    /// every value and command.
    /// </summary>
    public class FigureSetMealViewModel : FigureSetMealViewModelBase {
        
        public FigureSetMealViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
