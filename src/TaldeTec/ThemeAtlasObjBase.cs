/*
 * Gives a ThemeAtlasGui view component typed access to its view model and pushes RefreshCommands
 * into its Refresh command, always with that model as Sender. ThemeAtlasGuiControllerBase sets the
 * command's Action to RefreshHandler.
 */
namespace TaldeTec {
    
    
    public class ThemeAtlasObjBase : uFrame.MVVM.Views.ViewComponent {
        
        public ThemeAtlasObjBase() {
        }
        
        public virtual ThemeAtlasGuiViewModel ThemeAtlasGui {
            get {
                return ((ThemeAtlasGuiViewModel)(this.View.ViewModelObject));
            }
        }
        
        public virtual void ExecuteRefresh() {
            this.ThemeAtlasGui.Refresh.OnNext(new RefreshCommand() { Sender = this.ThemeAtlasGui });
        }
        
        public virtual void ExecuteRefresh(RefreshCommand command) {
            command.Sender = this.ThemeAtlasGui;
            this.ThemeAtlasGui.Refresh.OnNext(command);
        }
    }
}
