/*
 * User-side controller for ExploreFigureItem view models. Its only override defers to the base,
 * which adds each initialized view model to the injected manager.
 */
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
namespace TaldeTec
{
	using TaldeTec;
	
	
	/// <summary>
	/// User written portion of the ExploreFigureItemController class.
	/// </summary>
	public class ExploreFigureItemController : ExploreFigureItemControllerBase
	{
		public override void InitializeExploreFigureItem(ExploreFigureItemViewModel viewModel)
		{
            base.InitializeExploreFigureItem(viewModel);
		}
	}
}
