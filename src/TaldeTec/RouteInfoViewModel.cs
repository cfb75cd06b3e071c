/*
 * Concrete RouteInfoViewModel that only passes the event aggregator to RouteInfoViewModelBase and
 * adds no members.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.Kernel.Serialization;
using UnityEngine;
using uFrame.MVVM.ViewModels;

namespace TaldeTec {
    public class RouteInfoViewModel : RouteInfoViewModelBase {
        public RouteInfoViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
