/*
 * Concrete view model for a figure set meal; it only forwards the event aggregator to
 * FigureSetMealViewModelBase and adds nothing.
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
    public class FigureSetMealViewModel : FigureSetMealViewModelBase {
        
        public FigureSetMealViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
