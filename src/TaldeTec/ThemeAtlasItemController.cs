/*
 * Atlas-item controller that only defers to the base, which registers each view model.
 */
namespace TaldeTec {
    public class ThemeAtlasItemController : ThemeAtlasItemControllerBase {
        public override void InitializeThemeAtlasItem(ThemeAtlasItemViewModel viewModel) {
            base.InitializeThemeAtlasItem(viewModel);
        }
    }
}
