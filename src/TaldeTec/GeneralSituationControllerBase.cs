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
    /// Tracks GeneralSituation view models; the element has no commands.
    /// </summary>
    public class GeneralSituationControllerBase : uFrame.MVVM.Controller
    {
        /// <summary>
        /// Null until the container injects it. GeneralSituationViewModels and the add/remove calls
        /// throw before then.
        /// </summary>
        private uFrame.MVVM.ViewModels.IViewModelManager<GeneralSituationViewModel> _GeneralSituationViewModelManager;
        /// <summary>
        /// The manager is injected under the name "GeneralSituation" and must exist before
        /// Initialize runs.
        /// </summary>
        [uFrame.IOC.Inject("GeneralSituation")]
        public uFrame.MVVM.ViewModels.IViewModelManager<GeneralSituationViewModel> GeneralSituationViewModelManager
        {
            get
            {
                return _GeneralSituationViewModelManager;
            }
            set
            {
                _GeneralSituationViewModelManager = value;
            }
        }
        public System.Collections.Generic.IEnumerable<GeneralSituationViewModel> GeneralSituationViewModels
        {
            get
            {
                return GeneralSituationViewModelManager.ViewModels;
            }
        }
        public override void Setup()
        {
            base.Setup();
        }
        /// <summary>
        /// The cast throws InvalidCastException for any other view model type. Each initialized
        /// view model is added to the manager.
        /// </summary>
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeGeneralSituation((GeneralSituationViewModel)viewModel);
        }
        /// <summary>
        /// Each call creates a view model under a new GUID string as its identifier.
        /// </summary>
        public virtual GeneralSituationViewModel CreateGeneralSituation()
        {
            return (GeneralSituationViewModel)this.Create(System.Guid.NewGuid().ToString());
        }
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new GeneralSituationViewModel(this.EventAggregator);
        }
        public virtual void InitializeGeneralSituation(GeneralSituationViewModel viewModel)
        {
            GeneralSituationViewModelManager.Add(viewModel);
        }
        /// <summary>
        /// The base disposal step runs first, then the manager drops the view model. The enumerable
        /// above then no longer yields it.
        /// </summary>
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            GeneralSituationViewModelManager.Remove(viewModel);
        }
    }
}
