/*
 * Controller for OneAward view models, which have no commands. It creates them through CreateEmpty
 * with the event aggregator, or through CreateOneAward with a fresh GUID string. It registers each
 * initialized one with the manager injected under the "OneAward" key and removes it on disposal.
 * OneAwardViewModels reads that manager directly.
 */
using uFrame.IOC;
using uFrame.MVVM;
using System.Collections.Generic;

namespace TaldeTec
{
    public class OneAwardControllerBase : uFrame.MVVM.Controller {
        private uFrame.MVVM.ViewModels.IViewModelManager<OneAwardViewModel> _OneAwardViewModelManager;
        
        public OneAwardControllerBase() {
        }
        
        /// <summary>
        /// Container-injected by name; the members below dereference it without a null check.
        /// </summary>
        [uFrame.IOC.Inject("OneAward")]
        public uFrame.MVVM.ViewModels.IViewModelManager<OneAwardViewModel> OneAwardViewModelManager {
            get {
                return this._OneAwardViewModelManager;
            }
            set {
                this._OneAwardViewModelManager = value;
            }
        }
        
#region Properties
        public System.Collections.Generic.IEnumerable<OneAwardViewModel> OneAwardViewModels {
            get {
                return this.OneAwardViewModelManager.ViewModels;
            }
        }
#endregion
        public override void Setup() {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            // The cast throws if a view model of another type reaches this controller.
            this.InitializeOneAward(((OneAwardViewModel)(viewModel)));
        }
        
        public virtual OneAwardViewModel CreateOneAward() {
            return ((OneAwardViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new OneAwardViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeOneAward(OneAwardViewModel viewModel) {
            this.OneAwardViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.OneAwardViewModelManager.Remove(viewModel);
        }
    }
}
