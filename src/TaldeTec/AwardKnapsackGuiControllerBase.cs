/*
 * Controller for AwardKnapsackGui view models. CreateEmpty builds a bare instance with the event
 * aggregator, and CreateAwardKnapsackGui goes through Create with a fresh GUID string.
 * Initialization binds the GetAwardKnapsack command to GetAwardKnapsackHandler and registers the
 * view model with the manager injected under "AwardKnapsackGui". DisposingViewModel drops it
 * again. The handler casts the command's sender and calls GetAwardKnapsack, which is empty here
 * and is left for a subclass to fill in.
 */
using uFrame.IOC;
using uFrame.MVVM;
using System.Collections.Generic;

namespace TaldeTec
{
    public class AwardKnapsackGuiControllerBase : uFrame.MVVM.Controller {
        private uFrame.MVVM.ViewModels.IViewModelManager<AwardKnapsackGuiViewModel> _AwardKnapsackGuiViewModelManager;
        
        public AwardKnapsackGuiControllerBase() {
        }
        
        /// <summary>
        /// Injected by name; the properties and methods below use it without a null check.
        /// </summary>
        [uFrame.IOC.Inject("AwardKnapsackGui")]
        public uFrame.MVVM.ViewModels.IViewModelManager<AwardKnapsackGuiViewModel> AwardKnapsackGuiViewModelManager {
            get {
                return this._AwardKnapsackGuiViewModelManager;
            }
            set {
                this._AwardKnapsackGuiViewModelManager = value;
            }
        }
        
#region Properties
        public System.Collections.Generic.IEnumerable<AwardKnapsackGuiViewModel> AwardKnapsackGuiViewModels {
            get {
                return this.AwardKnapsackGuiViewModelManager.ViewModels;
            }
        }
#endregion
        public override void Setup() {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeAwardKnapsackGui(((AwardKnapsackGuiViewModel)(viewModel)));
        }
        
        public virtual AwardKnapsackGuiViewModel CreateAwardKnapsackGui() {
            // Each call passes a newly generated GUID string to Create, so no two calls pass the
            // same identifier.
            return ((AwardKnapsackGuiViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new AwardKnapsackGuiViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeAwardKnapsackGui(AwardKnapsackGuiViewModel viewModel) {
            // After this binding, executing the view model's GetAwardKnapsack command lands in
            // GetAwardKnapsackHandler.
            viewModel.GetAwardKnapsack.Action = this.GetAwardKnapsackHandler;
            this.AwardKnapsackGuiViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.AwardKnapsackGuiViewModelManager.Remove(viewModel);
        }
        
        public virtual void GetAwardKnapsack(AwardKnapsackGuiViewModel viewModel) {
        }
        
        public virtual void GetAwardKnapsackHandler(GetAwardKnapsackCommand command) {
            // A sender of another type becomes null through the as-cast rather than throwing.
            this.GetAwardKnapsack((command.Sender as AwardKnapsackGuiViewModel));
        }
    }
}
