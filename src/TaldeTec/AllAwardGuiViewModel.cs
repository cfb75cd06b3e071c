/*
 * Concrete award-list view model; every member comes from AllAwardGuiViewModelBase.
 */
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;

namespace TaldeTec {
	public class AllAwardGuiViewModel : AllAwardGuiViewModelBase {
		public AllAwardGuiViewModel(IEventAggregator aggregator) : 
				base(aggregator) {
		}
	}
}
