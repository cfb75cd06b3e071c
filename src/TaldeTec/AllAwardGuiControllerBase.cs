/*
 * Controller for AllAwardGui view models. It creates them, points each one's GetAllAwards command
 * at a handler, and keeps every initialized instance in an injected manager until disposal removes
 * it. The handler passes the sender to GetAllAwards. That method is empty here and is the virtual
 * hook a subclass overrides to do the work. AllAwardGuiViewModels reads straight from the manager,
 * so it lists only initialized, not yet disposed instances.
 */
using uFrame.IOC;
using uFrame.MVVM;
using System.Collections.Generic;

namespace TaldeTec
{
    public class AllAwardGuiControllerBase : uFrame.MVVM.Controller {
        private uFrame.MVVM.ViewModels.IViewModelManager<AllAwardGuiViewModel> _AllAwardGuiViewModelManager;
        
        public AllAwardGuiControllerBase() {
        }
        
        /// <summary>
        /// The container fills this under the "AllAwardGui" key. Every member below that touches
        /// the manager depends on this injection having run.
        /// </summary>
        [uFrame.IOC.Inject("AllAwardGui")]
        public uFrame.MVVM.ViewModels.IViewModelManager<AllAwardGuiViewModel> AllAwardGuiViewModelManager {
            get {
                return this._AllAwardGuiViewModelManager;
            }
            set {
                this._AllAwardGuiViewModelManager = value;
            }
        }
        
#region Properties
        public System.Collections.Generic.IEnumerable<AllAwardGuiViewModel> AllAwardGuiViewModels {
            get {
                return this.AllAwardGuiViewModelManager.ViewModels;
            }
        }
#endregion
        public override void Setup() {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            // The cast throws if a view model of another type reaches this controller.
            this.InitializeAllAwardGui(((AllAwardGuiViewModel)(viewModel)));
        }
        
        public virtual AllAwardGuiViewModel CreateAllAwardGui() {
            return ((AllAwardGuiViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new AllAwardGuiViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeAllAwardGui(AllAwardGuiViewModel viewModel) {
            viewModel.GetAllAwards.Action = this.GetAllAwardsHandler;
            this.AllAwardGuiViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.AllAwardGuiViewModelManager.Remove(viewModel);
        }
        
        public virtual void GetAllAwards(AllAwardGuiViewModel viewModel) {
        }
        
        public virtual void GetAllAwardsHandler(GetAllAwardsCommand command) {
            // The as-cast gives null when the sender is not an AllAwardGuiViewModel, and
            // GetAllAwards then receives null.
            this.GetAllAwards((command.Sender as AllAwardGuiViewModel));
        }
    }
}
