/*
 * Concrete view model that only forwards the event aggregator to GeneralSituationViewModelBase and
 * adds no members of its own.
 */
using uFrame.Kernel;


using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UniRx;



namespace TaldeTec
{
    public class GeneralSituationViewModel : GeneralSituationViewModelBase
    {
        public GeneralSituationViewModel(IEventAggregator aggregator)
            : base(aggregator)
        {
        }
    }
}
