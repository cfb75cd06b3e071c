/*
 * Adds no members of its own: it only passes the event aggregator to AllPlaceThemeGuiViewModelBase
 * and inherits everything else.
 */
using System.Reactive.Linq;
using UniRx;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;
using uFrame.Kernel;
using TaldeTec;

// ReSharper disable once CheckNamespace
namespace TaldeTec  {
    public class AllPlaceThemeGuiViewModel : AllPlaceThemeGuiViewModelBase
    {
        public AllPlaceThemeGuiViewModel(IEventAggregator aggregator) : base (aggregator) {
        }
    }
}
