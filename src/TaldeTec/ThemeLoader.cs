/*
 * Loader whose Load only runs the base registrations.
 */
namespace TaldeTec {
    public class ThemeLoader : ThemeLoaderBase {
        public override void Load() {
            base.Load();
        }
    }
}
