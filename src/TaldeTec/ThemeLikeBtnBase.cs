/*
 * Gives a ThemeGui view component typed access to its view model and sends RefreshCommands through
 * its Refresh command, always with that model as Sender so RefreshHandler can cast it back.
 */
namespace TaldeTec {
    
    
    public class ThemeLikeBtnBase : uFrame.MVVM.Views.ViewComponent {
        
        public ThemeLikeBtnBase() {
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
