/*
 * Subclass of BoatTicketViewModelBase that adds nothing; its constructor passes the event
 * aggregator to the base.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UniRx;
using UnityEngine;

namespace TaldeTec
{
    public class BoatTicketViewModel : BoatTicketViewModelBase
    {
        public BoatTicketViewModel(IEventAggregator aggregator)
            : base(aggregator)
        {
        }
    }
}
