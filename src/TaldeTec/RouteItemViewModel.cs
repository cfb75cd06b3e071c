/*
 * Concrete RouteItemViewModel that only forwards the event aggregator to RouteItemViewModelBase
 * and adds nothing.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.Kernel.Serialization;
using UnityEngine;
using uFrame.MVVM.ViewModels;

namespace TaldeTec {
    public class RouteItemViewModel : RouteItemViewModelBase {
        public RouteItemViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
