/*
 * Place-item controller whose overrides only defer to the base, which wires the ClickPlace command
 * and tracks the view models.
 */
namespace TaldeTec {
    public class PlaceThemeItemController : PlaceThemeItemControllerBase {
        public override void InitializePlaceThemeItem(PlaceThemeItemViewModel viewModel) {
            base.InitializePlaceThemeItem(viewModel);
        }

        public override void ClickPlace(PlaceThemeItemViewModel viewModel) {
            base.ClickPlace(viewModel);
            
        }
    }
}
