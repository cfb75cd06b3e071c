/*
 * Concrete RouteElementViewModel that only forwards the event aggregator to its base. Its Bind
 * adds nothing, so all properties and commands come from RouteElementViewModelBase.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.Kernel.Serialization;
using UnityEngine;
using uFrame.MVVM.ViewModels;


namespace TaldeTec {
    public class RouteElementViewModel : RouteElementViewModelBase {
        public RouteElementViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public override void Bind() {
            base.Bind();
        }
    }
}
