/*
 * Concrete view model for one figure shown in a set meal; it only forwards the event aggregator to
 * its base class.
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
    public class SetMealShowFigureItemViewModel : SetMealShowFigureItemViewModelBase {
        
        public SetMealShowFigureItemViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
