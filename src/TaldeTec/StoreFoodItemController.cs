/*
 * Item controller for a store food entry that adds nothing to its base setup or initialization
 * beyond calling through.
 */
namespace TaldeTec
{
    public class StoreFoodItemController : StoreFoodItemControllerBase
    {
        public override void Setup()
        {
            base.Setup();
        }

        public override void InitializeStoreFoodItem(StoreFoodItemViewModel viewModel)
        {
            base.InitializeStoreFoodItem(viewModel);
        }
    }
}
