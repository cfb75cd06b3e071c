/*
 * Controller that tracks the lifetime of AllStoreFoodGui view models in an injected manager.
 * CreateAllStoreFoodGui asks the framework to build one under a fresh GUID identifier, and
 * CreateEmpty supplies the bare instance bound to the shared event aggregator. Initialize then
 * registers the view model with the manager, and DisposingViewModel removes it. No commands are
 * wired, so subclasses add behaviour by overriding the virtual members.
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
    public class AllStoreFoodGuiControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<AllStoreFoodGuiViewModel> _AllStoreFoodGuiViewModelManager;
        /// <summary>
        /// The container fills this under the "AllStoreFoodGui" name. The listing property,
        /// registration and removal all read it, so it must be injected before any view model is
        /// initialized or disposed.
        /// </summary>
        [uFrame.IOC.Inject("AllStoreFoodGui")]
        public uFrame.MVVM.ViewModels.IViewModelManager<AllStoreFoodGuiViewModel> AllStoreFoodGuiViewModelManager
        {
            get
            {
                return _AllStoreFoodGuiViewModelManager;
            }
            set
            {
                _AllStoreFoodGuiViewModelManager = value;
            }
        }
        public System.Collections.Generic.IEnumerable<AllStoreFoodGuiViewModel> AllStoreFoodGuiViewModels
        {
            get
            {
#pragma warning disable
                return AllStoreFoodGuiViewModelManager.ViewModels;
#pragma warning restore
            }
        }
        public override void Setup()
        {
            base.Setup();
        }
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Base initialization runs before registration. The cast throws if a view model of
            // another type is passed in.
            InitializeAllStoreFoodGui((AllStoreFoodGuiViewModel)viewModel);
        }
        public virtual AllStoreFoodGuiViewModel CreateAllStoreFoodGui()
        {
            // Each call builds a new GUID string, so every created view model gets its own
            // identifier.
            return (AllStoreFoodGuiViewModel)this.Create(System.Guid.NewGuid().ToString());
        }
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new AllStoreFoodGuiViewModel(this.EventAggregator);
        }
        public virtual void InitializeAllStoreFoodGui(AllStoreFoodGuiViewModel viewModel)
        {
            AllStoreFoodGuiViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removal comes after the base disposal step, so the view model drops out of
            // AllStoreFoodGuiViewModels once it is torn down.
            AllStoreFoodGuiViewModelManager.Remove(viewModel);
        }
    }
}
