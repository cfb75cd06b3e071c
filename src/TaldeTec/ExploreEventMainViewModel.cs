/*
 * Thin subclass that only forwards the event aggregator; properties, the command and serialization
 * live in the base.
 */
using UnityEngine;
using TaldeTec;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class ExploreEventMainViewModel : ExploreEventMainViewModelBase
    {
        public ExploreEventMainViewModel(uFrame.Kernel.IEventAggregator aggregator) :
                base(aggregator)
        {
        }
    }
}
