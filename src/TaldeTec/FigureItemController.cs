/*
 * Item controller that adds nothing of its own; initialization calls only the base.
 */
namespace TaldeTec
{
    public class FigureItemController : FigureItemControllerBase
    {
        public FigureItemController(){}
        public override void InitializeFigureItem(FigureItemViewModel viewModel)
        {
            base.InitializeFigureItem(viewModel);
        }
    }
}
