using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using uFrame;
namespace TaldeTec {
	/// <summary>
	/// This Node does not have any Implementation, put override logic in the EmailItemViewModel class
	/// </summary>
	public class EmailItemViewModel : EmailItemViewModelBase {
		
		/// <summary>
		/// Only passes the aggregator to the generated base. Custom mail entry logic belongs in
		/// this class.
		/// </summary>
		public EmailItemViewModel(IEventAggregator aggregator) : 
				base(aggregator) {
		}
	}
}
