/*
 * Initializes a set item view model by deferring entirely to the base controller.
 */
using uFrame.IOC;
using uFrame.MVVM.ViewModels;
namespace TaldeTec
{
    public class SetMealShowFigureItemController : SetMealShowFigureItemControllerBase
    {
        public override void InitializeSetMealShowFigureItem(SetMealShowFigureItemViewModel viewModel)
        {
            base.InitializeSetMealShowFigureItem(viewModel);
        }

	}
}
