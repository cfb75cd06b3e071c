/*
 * Keeps the injected view model manager in step with the ExploreRoleDialogItem view models this
 * controller handles. Initialize casts each view model and adds it to the manager,
 * DisposingViewModel removes it after the base has run, and the ExploreRoleDialogItemViewModels
 * enumeration reads straight from the manager. CreateEmpty builds a blank view model sharing the
 * controller's EventAggregator.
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
    /// Tracks ExploreRoleDialogItem view models; the element has no commands.
    /// </summary>
    public class ExploreRoleDialogItemControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<ExploreRoleDialogItemViewModel> _ExploreRoleDialogItemViewModelManager;
        /// <summary>
        /// The manager is injected under the name "ExploreRoleDialogItem" and must exist before
        /// Initialize runs.
        /// </summary>
        [uFrame.IOC.Inject("ExploreRoleDialogItem")]
        public uFrame.MVVM.ViewModels.IViewModelManager<ExploreRoleDialogItemViewModel> ExploreRoleDialogItemViewModelManager
        {
            get
            {
                return _ExploreRoleDialogItemViewModelManager;
            }
            set
            {
                _ExploreRoleDialogItemViewModelManager = value;
            }
        }
        /// <summary>
        /// Reads the manager each time it is accessed, so it throws NullReferenceException if the
        /// manager has not been injected.
        /// </summary>
        public System.Collections.Generic.IEnumerable<ExploreRoleDialogItemViewModel> ExploreRoleDialogItemViewModels
        {
            get
            {
                return ExploreRoleDialogItemViewModelManager.ViewModels;
            }
        }
        public override void Setup()
        {
            base.Setup();
        }
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException for any view model that is not an
            // ExploreRoleDialogItemViewModel, after base.Initialize has already run.
            InitializeExploreRoleDialogItem((ExploreRoleDialogItemViewModel)viewModel);
        }
        public virtual ExploreRoleDialogItemViewModel CreateExploreRoleDialogItem()
        {
            // Each call passes a new GUID string as the identifier, so every created item gets its
            // own id.
            return (ExploreRoleDialogItemViewModel)this.Create(System.Guid.NewGuid().ToString());
        }
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new ExploreRoleDialogItemViewModel(this.EventAggregator);
        }
        public virtual void InitializeExploreRoleDialogItem(ExploreRoleDialogItemViewModel viewModel)
        {
            ExploreRoleDialogItemViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removal comes after base.DisposingViewModel, mirroring Initialize, which adds after
            // base.Initialize.
            ExploreRoleDialogItemViewModelManager.Remove(viewModel);
        }
    }
}
