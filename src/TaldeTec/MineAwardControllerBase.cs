/*
 * Controller for MineAward view models. Each one is created through CreateEmpty with the event
 * aggregator, or through CreateMineAward with a new GUID string. On initialization its GetAwards
 * command is bound to GetAwardsHandler, and it is added to the manager injected under "MineAward".
 * DisposingViewModel removes it after base disposal runs. The handler forwards the sender to
 * GetAwards, an empty virtual that a subclass overrides to load the awards.
 */
using uFrame.IOC;
using uFrame.MVVM;
using System.Collections.Generic;

namespace TaldeTec
{
    public class MineAwardControllerBase : uFrame.MVVM.Controller {
        private uFrame.MVVM.ViewModels.IViewModelManager<MineAwardViewModel> _MineAwardViewModelManager;
        
        public MineAwardControllerBase() {
        }
        
        /// <summary>
        /// Set by the container under the "MineAward" key; the properties and methods below use it
        /// unchecked.
        /// </summary>
        [uFrame.IOC.Inject("MineAward")]
        public uFrame.MVVM.ViewModels.IViewModelManager<MineAwardViewModel> MineAwardViewModelManager {
            get {
                return this._MineAwardViewModelManager;
            }
            set {
                this._MineAwardViewModelManager = value;
            }
        }
        
#region Properties
        public System.Collections.Generic.IEnumerable<MineAwardViewModel> MineAwardViewModels {
            get {
                return this.MineAwardViewModelManager.ViewModels;
            }
        }
#endregion
        public override void Setup() {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeMineAward(((MineAwardViewModel)(viewModel)));
        }
        
        public virtual MineAwardViewModel CreateMineAward() {
            return ((MineAwardViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new MineAwardViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeMineAward(MineAwardViewModel viewModel) {
            // Binding the action before registering means the view model is already wired to this
            // controller once it appears in MineAwardViewModels.
            viewModel.GetAwards.Action = this.GetAwardsHandler;
            this.MineAwardViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.MineAwardViewModelManager.Remove(viewModel);
        }
        
        public virtual void GetAwards(MineAwardViewModel viewModel) {
        }
        
        public virtual void GetAwardsHandler(GetAwardsCommand command) {
            // The as-cast yields null for a sender of another type, and GetAwards then receives
            // null.
            this.GetAwards((command.Sender as MineAwardViewModel));
        }
    }
}
