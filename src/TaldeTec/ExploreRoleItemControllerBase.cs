/*
 * Registers each ExploreRoleItem view model with the injected manager when it is initialized and
 * drops it again when it is disposed. The ExploreRoleItemViewModels enumeration is read from that
 * manager, and CreateExploreRoleItem asks the base Create for a new item under a fresh GUID.
 * CreateEmpty builds a blank view model on the controller's EventAggregator.
 */
using System;
using System.Collections.Generic;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.IOC;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    /// <summary>
    /// Tracks ExploreRoleItem view models; the element has no commands.
    /// </summary>
    public class ExploreRoleItemControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<ExploreRoleItemViewModel> _ExploreRoleItemViewModelManager;
        /// <summary>
        /// The manager is injected under the name "ExploreRoleItem" and must exist before
        /// Initialize runs.
        /// </summary>
        [uFrame.IOC.Inject("ExploreRoleItem")]
        public uFrame.MVVM.ViewModels.IViewModelManager<ExploreRoleItemViewModel> ExploreRoleItemViewModelManager
        {
            get
            {
                return _ExploreRoleItemViewModelManager;
            }
            set
            {
                _ExploreRoleItemViewModelManager = value;
            }
        }
        public System.Collections.Generic.IEnumerable<ExploreRoleItemViewModel> ExploreRoleItemViewModels
        {
            get
            {
                return ExploreRoleItemViewModelManager.ViewModels;
            }
        }
        public override void Setup()
        {
            base.Setup();
        }
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Throws InvalidCastException if the view model is not an ExploreRoleItemViewModel;
            // base.Initialize has run by then.
            InitializeExploreRoleItem((ExploreRoleItemViewModel)viewModel);
        }
        public virtual ExploreRoleItemViewModel CreateExploreRoleItem()
        {
            // A new GUID string per call serves as the identifier, so items created here do not
            // share ids.
            return (ExploreRoleItemViewModel)this.Create(System.Guid.NewGuid().ToString());
        }
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new ExploreRoleItemViewModel(this.EventAggregator);
        }
        public virtual void InitializeExploreRoleItem(ExploreRoleItemViewModel viewModel)
        {
            ExploreRoleItemViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // The manager is updated only after the base disposal step, in the same order
            // Initialize uses for adding.
            ExploreRoleItemViewModelManager.Remove(viewModel);
        }
    }
}
