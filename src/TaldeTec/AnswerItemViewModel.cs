/*
 * Concrete answer view model; its Content property and serialization come from the base class.
 */
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;

namespace TaldeTec
{
    public class AnswerItemViewModel : AnswerItemViewModelBase
    {
        public AnswerItemViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
