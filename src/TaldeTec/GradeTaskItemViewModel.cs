/*
 * Concrete grade-task item view model that only passes the event aggregator to its base.
 */
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class GradeTaskItemViewModel : GradeTaskItemViewModelBase
    {
        public GradeTaskItemViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
