/*
 * The treasure box controller's CreateEmpty builds this view model with its event aggregator,
 * which is passed unchanged to the base.
 */
namespace TaldeTec
{
    using UnityEngine;
    using UniRx;
    
    public class ExploreTreasureBoxViewModel : ExploreTreasureBoxViewModelBase
    {
        public ExploreTreasureBoxViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
