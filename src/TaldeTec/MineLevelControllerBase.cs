/*
 * Base controller for mine-level view models with no commands. Initialize casts the model,
 * InitializeMineLevel adds it to the manager injected under "MineLevel", and DisposingViewModel
 * takes it out after the base cleanup, so MineLevelViewModels reads the models registered here.
 */
using System;
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.Kernel;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class MineLevelControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager<MineLevelViewModel> _MineLevelViewModelManager;

        [uFrame.IOC.Inject("MineLevel")]
        public IViewModelManager<MineLevelViewModel> MineLevelViewModelManager
        {
            get { return _MineLevelViewModelManager; }
            set { _MineLevelViewModelManager = value; }
        }

        public IEnumerable<MineLevelViewModel> MineLevelViewModels
        {
            get { return MineLevelViewModelManager.ViewModels; }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Throws InvalidCastException for a view model that is not a MineLevelViewModel.
            InitializeMineLevel((MineLevelViewModel)viewModel);
        }

        public virtual MineLevelViewModel CreateMineLevel()
        {
            // Passes a new GUID string as the identifier, giving each created model its own.
            return (MineLevelViewModel)Create(Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new MineLevelViewModel(EventAggregator);
        }

        public virtual void InitializeMineLevel(MineLevelViewModel viewModel)
        {
            MineLevelViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            MineLevelViewModelManager.Remove(viewModel);
        }
    }
}
