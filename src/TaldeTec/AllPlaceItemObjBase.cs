/*
 * Gives a view component on an AllPlaceThemeGui view typed access to its view model and two ways
 * to push a RefreshCommand into that model's Refresh command.
 */
namespace TaldeTec {
    
    
    public class AllPlaceItemObjBase : uFrame.MVVM.Views.ViewComponent {
        
        public AllPlaceItemObjBase() {
        }
        
        public virtual AllPlaceThemeGuiViewModel AllPlaceThemeGui {
            get {
                return ((AllPlaceThemeGuiViewModel)(this.View.ViewModelObject));
            }
        }
        
        public virtual void ExecuteRefresh() {
            this.AllPlaceThemeGui.Refresh.OnNext(new RefreshCommand() { Sender = this.AllPlaceThemeGui });
        }
        
        /// <summary>
        /// Overwrites any Sender the caller set, so the command always names this view's model.
        /// </summary>
        public virtual void ExecuteRefresh(RefreshCommand command) {
            command.Sender = this.AllPlaceThemeGui;
            this.AllPlaceThemeGui.Refresh.OnNext(command);
        }
    }
}
