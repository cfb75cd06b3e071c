/*
 * Concrete view model for one figure set meal item; it only forwards the event aggregator to
 * FigureSetMealItemViewModelBase and adds nothing.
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
    public class FigureSetMealItemViewModel : FigureSetMealItemViewModelBase {
        
        public FigureSetMealItemViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
