/*
 * Controller subclass for single comment items; its initializer only defers to the base, which
 * adds the item to the injected manager.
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
	public class PublicCommentItemController : PublicCommentItemControllerBase
	{
		
				public override void InitializePublicCommentItem(PublicCommentItemViewModel viewModel)
				{
						base.InitializePublicCommentItem(viewModel);
				}
	}
}
