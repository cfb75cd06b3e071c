/*
 * Set-meal item controller; its constructor is empty and initialization only calls the base.
 */
namespace TaldeTec
{
    public class FigureSetMealItemController : FigureSetMealItemControllerBase
    {
        public FigureSetMealItemController()
        {

        }

        public override void InitializeFigureSetMealItem(FigureSetMealItemViewModel viewModel)
        {
            base.InitializeFigureSetMealItem(viewModel);
        }
    }
}
