using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;

namespace TaldeTec {
	/// <summary>
	/// Concrete view model; all members come from MineAwardViewModelBase.
	/// </summary>
	public class MineAwardViewModel : MineAwardViewModelBase {
		public MineAwardViewModel(IEventAggregator aggregator) : 
				base(aggregator) {
		}
	}
}
