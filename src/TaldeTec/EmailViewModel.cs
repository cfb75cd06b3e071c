using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using uFrame;
namespace TaldeTec {
	/// <summary>
	/// This Node does not have any Implementation, put override logic in the EmailViewModel class
	/// </summary>
	public class EmailViewModel : EmailViewModelBase {
		
		/// <summary>
		/// Only passes the aggregator to the generated base. Custom logic for the mail screen
		/// belongs in this class.
		/// </summary>
		public EmailViewModel(IEventAggregator aggregator) : 
				base(aggregator) {
		}
	}
}
