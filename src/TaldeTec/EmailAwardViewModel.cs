using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using uFrame;
namespace TaldeTec {
	/// <summary>
	/// This Node does not have any Implementation, put override logic in the EmailAwardViewModel class
	/// </summary>
	public class EmailAwardViewModel : EmailAwardViewModelBase {
		
		/// <summary>
		/// Only passes the aggregator to the generated base. Custom reward logic belongs in this
		/// class.
		/// </summary>
		public EmailAwardViewModel(IEventAggregator aggregator) : 
				base(aggregator) {
		}
	}
}
