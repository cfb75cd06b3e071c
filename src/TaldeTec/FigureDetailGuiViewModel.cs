using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using UniRx;
namespace TaldeTec
{
    /// <summary>
    /// View model holding the state of the figure detail screen
    /// </summary>
    public class FigureDetailGuiViewModel : FigureDetailGuiViewModelBase
    {
        /// <summary>
        /// The aggregator is passed to the base view model, which uses it for event publishing.
        /// </summary>
        public FigureDetailGuiViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
