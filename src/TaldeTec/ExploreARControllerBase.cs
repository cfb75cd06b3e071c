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
    /// Tracks ExploreAR view models and routes their IdChange command to an overridable method.
    /// </summary>
    public class ExploreARControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<ExploreARViewModel> _ExploreARViewModelManager;
        /// <summary>
        /// The manager is injected under the name "ExploreAR" and must exist before Initialize
        /// runs.
        /// </summary>
        [uFrame.IOC.Inject("ExploreAR")]
        public uFrame.MVVM.ViewModels.IViewModelManager<ExploreARViewModel> ExploreARViewModelManager
        {
            get
            {
                return _ExploreARViewModelManager;
            }
            set
            {
                _ExploreARViewModelManager = value;
            }
        }
        public System.Collections.Generic.IEnumerable<ExploreARViewModel> ExploreARViewModels
        {
            get
            {
                return ExploreARViewModelManager.ViewModels;
            }
        }
        public override void Setup()
        {
            base.Setup();
        }
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeExploreAR((ExploreARViewModel)viewModel);
        }
        public virtual ExploreARViewModel CreateExploreAR()
        {
            return (ExploreARViewModel)this.Create(System.Guid.NewGuid().ToString());
        }
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new ExploreARViewModel(this.EventAggregator);
        }
        public virtual void InitializeExploreAR(ExploreARViewModel viewModel)
        {
            // The command actions are wired before the view model is added to the manager.
            viewModel.IdChange.Action = IdChangeHandler;
            ExploreARViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            ExploreARViewModelManager.Remove(viewModel);
        }
        /// <summary>
        /// Empty here; subclasses override to handle IdChange.
        /// </summary>
        public virtual void IdChange(ExploreARViewModel viewModel)
        {
        }
        public virtual void IdChangeHandler(IdChangeCommand command)
        {
            // The "as" cast gives null for a sender of another type.
            this.IdChange(command.Sender as ExploreARViewModel);
        }
    }
}
