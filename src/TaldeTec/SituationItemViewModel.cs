/*
 * Concrete situation item view model; all its data and behaviour live in
 * SituationItemViewModelBase.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;

namespace TaldeTec
{
    public class SituationItemViewModel : SituationItemViewModelBase {
        
        public SituationItemViewModel(IEventAggregator aggregator) : base(aggregator) {
        }
    }
}
