using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using UniRx;
namespace TaldeTec
{
    /// <summary>
    /// View model holding the state of a single figure entry
    /// </summary>
    public class FigureItemViewModel : FigureItemViewModelBase
    {
        /// <summary>
        /// The aggregator is passed to the base view model.
        /// </summary>
        public FigureItemViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
