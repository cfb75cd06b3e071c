/*
 * Concrete grade-task view model that only passes the aggregator to its base.
 */
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class GradeTaskViewModel : GradeTaskViewModelBase
    {
        public GradeTaskViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
