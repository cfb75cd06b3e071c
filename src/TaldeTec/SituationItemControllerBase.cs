/*
 * Creates SituationItemViewModel instances and keeps the injected manager in step with their
 * lifetime. Initialize casts each view model and adds it to the manager, and DisposingViewModel
 * removes it after the base disposal step. CreateSituationItem gives each new instance a fresh
 * GUID as its identifier.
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
    /// Tracks SituationItem view models; the element has no commands.
    /// </summary>
    public class SituationItemControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<SituationItemViewModel> _SituationItemViewModelManager;
        /// <summary>
        /// The manager is injected under the name "SituationItem" and must exist before Initialize
        /// runs.
        /// </summary>
        [uFrame.IOC.Inject("SituationItem")]
        public uFrame.MVVM.ViewModels.IViewModelManager<SituationItemViewModel> SituationItemViewModelManager
        {
            get
            {
                return _SituationItemViewModelManager;
            }
            set
            {
                _SituationItemViewModelManager = value;
            }
        }
        public System.Collections.Generic.IEnumerable<SituationItemViewModel> SituationItemViewModels
        {
            get
            {
                // Reads the manager on each access, so it throws NullReferenceException before
                // injection.
                return SituationItemViewModelManager.ViewModels;
            }
        }
        public override void Setup()
        {
            base.Setup();
        }
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException if a view model of another type is passed in.
            InitializeSituationItem((SituationItemViewModel)viewModel);
        }
        public virtual SituationItemViewModel CreateSituationItem()
        {
            // A new GUID string as the identifier keeps each created instance distinct.
            return (SituationItemViewModel)this.Create(System.Guid.NewGuid().ToString());
        }
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            // Returns a new instance that shares this controller's EventAggregator.
            return new SituationItemViewModel(this.EventAggregator);
        }
        public virtual void InitializeSituationItem(SituationItemViewModel viewModel)
        {
            // Overrides must call this base method, or the view model is never added and
            // SituationItemViewModels will not include it.
            SituationItemViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removal follows base.DisposingViewModel, so the manager still holds the view model
            // during the base step.
            SituationItemViewModelManager.Remove(viewModel);
        }
    }
}
