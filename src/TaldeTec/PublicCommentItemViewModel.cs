/*
 * Concrete comment item view model; it only passes the event aggregator to the base.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Bindings;
using uFrame.IOC;

namespace TaldeTec
{
	public class PublicCommentItemViewModel : PublicCommentItemViewModelBase
	{
		public PublicCommentItemViewModel(IEventAggregator aggregator):
				base(aggregator)
		{
		}
	}
}
