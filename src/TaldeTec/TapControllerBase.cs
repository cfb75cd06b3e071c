/*
 * Creates TapViewModel instances and tracks them in the injected manager. Initialize casts each
 * one and adds it, and DisposingViewModel removes it after the base disposal step. CreateTap gives
 * each new instance a fresh GUID identifier.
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
    /// Tracks Tap view models; the element has no commands.
    /// </summary>
    public class TapControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<TapViewModel> _TapViewModelManager;
        /// <summary>
        /// The manager is injected under the name "Tap" and must exist before Initialize runs.
        /// </summary>
        [uFrame.IOC.Inject("Tap")]
        public uFrame.MVVM.ViewModels.IViewModelManager<TapViewModel> TapViewModelManager
        {
            get
            {
                return _TapViewModelManager;
            }
            set
            {
                _TapViewModelManager = value;
            }
        }
        public System.Collections.Generic.IEnumerable<TapViewModel> TapViewModels
        {
            get
            {
                // Reads the manager on each access, so it throws NullReferenceException before
                // injection.
                return TapViewModelManager.ViewModels;
            }
        }
        public override void Setup()
        {
            base.Setup();
        }
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // An argument that is not a TapViewModel throws InvalidCastException here.
            InitializeTap((TapViewModel)viewModel);
        }
        public virtual TapViewModel CreateTap()
        {
            return (TapViewModel)this.Create(System.Guid.NewGuid().ToString());
        }
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new TapViewModel(this.EventAggregator);
        }
        public virtual void InitializeTap(TapViewModel viewModel)
        {
            // Overrides must call this base method, or the view model is never tracked and
            // TapViewModels will not include it.
            TapViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removal follows base.DisposingViewModel, so the manager still holds the view model
            // while the base step runs.
            TapViewModelManager.Remove(viewModel);
        }
    }
}
