/*
 * Gives a ThemeGui view component typed access to its view model and pushes RefreshCommands into
 * its Refresh command. ThemeGuiControllerBase sets that command's Action to RefreshHandler, which
 * reads the Sender.
 */
namespace TaldeTec {
    
    
    public class PlaceItemObjBase : uFrame.MVVM.Views.ViewComponent {
        
        public PlaceItemObjBase() {
        }
        
        public virtual ThemeGuiViewModel ThemeGui {
            get {
                return ((ThemeGuiViewModel)(this.View.ViewModelObject));
            }
        }
        
        public virtual void ExecuteRefresh() {
            this.ThemeGui.Refresh.OnNext(new RefreshCommand() { Sender = this.ThemeGui });
        }
        
        public virtual void ExecuteRefresh(RefreshCommand command) {
            command.Sender = this.ThemeGui;
            this.ThemeGui.Refresh.OnNext(command);
        }
    }
}
