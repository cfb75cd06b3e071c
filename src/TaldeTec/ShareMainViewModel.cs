/*
 * Only forwards the event aggregator to the generated base constructor; hand-written view model
 * members go in this partial class.
 */
using uFrame.Kernel;
using UniRx;
using uFrame.MVVM;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine;


namespace TaldeTec{
    public partial class ShareMainViewModel : ShareMainViewModelBase
    {
        public ShareMainViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
