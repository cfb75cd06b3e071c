/*
 * Declares the set-meal display view model, which adds nothing to its generated base class.
 */
using uFrame.Kernel;
using UniRx;
using TaldeTec;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class SetMealShowViewModel : SetMealShowViewModelBase
    {
        public SetMealShowViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
