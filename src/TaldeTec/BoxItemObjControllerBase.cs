/*
 * Controller for BoxItemObj view models, which have no commands to bind. It creates them through
 * CreateEmpty with the event aggregator, or through CreateBoxItemObj with a fresh GUID string. It
 * registers each initialized one with a manager injected under the "BoxItemObj" key and removes it
 * when the view model is disposed. BoxItemObjViewModels therefore reflects the initialized
 * instances not yet disposed.
 */
using uFrame.IOC;
using uFrame.MVVM;
using System.Collections.Generic;

namespace TaldeTec
{
    public class BoxItemObjControllerBase : uFrame.MVVM.Controller {
        private uFrame.MVVM.ViewModels.IViewModelManager<BoxItemObjViewModel> _BoxItemObjViewModelManager;
        
        public BoxItemObjControllerBase() {
        }
        
        [uFrame.IOC.Inject("BoxItemObj")]
        public uFrame.MVVM.ViewModels.IViewModelManager<BoxItemObjViewModel> BoxItemObjViewModelManager {
            get {
                return this._BoxItemObjViewModelManager;
            }
            set {
                this._BoxItemObjViewModelManager = value;
            }
        }
        
#region Properties
        public System.Collections.Generic.IEnumerable<BoxItemObjViewModel> BoxItemObjViewModels {
            get {
                return this.BoxItemObjViewModelManager.ViewModels;
            }
        }
#endregion
        public override void Setup() {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            // The cast throws if a view model of another type is passed in.
            this.InitializeBoxItemObj(((BoxItemObjViewModel)(viewModel)));
        }
        
        public virtual BoxItemObjViewModel CreateBoxItemObj() {
            return ((BoxItemObjViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new BoxItemObjViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeBoxItemObj(BoxItemObjViewModel viewModel) {
            this.BoxItemObjViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            // Removing here keeps BoxItemObjViewModels from listing disposed view models.
            this.BoxItemObjViewModelManager.Remove(viewModel);
        }
    }
}
