/*
 * Tracks BoatTicketQueryKey view models in an injected manager from creation to disposal.
 * CreateBoatTicketQueryKey hands the framework a fresh GUID identifier, and CreateEmpty produces
 * the raw instance bound to the event aggregator. Initialize then registers the result, and
 * DisposingViewModel drops it from the manager. With no commands wired here, extra behaviour comes
 * from subclasses overriding the virtual methods.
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
    public class BoatTicketQueryKeyControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<BoatTicketQueryKeyViewModel> _BoatTicketQueryKeyViewModelManager;
        /// <summary>
        /// The container injects this as "BoatTicketQueryKey"; every registration and removal goes
        /// through it, so it must be set before use.
        /// </summary>
        [uFrame.IOC.Inject("BoatTicketQueryKey")]
        public uFrame.MVVM.ViewModels.IViewModelManager<BoatTicketQueryKeyViewModel> BoatTicketQueryKeyViewModelManager
        {
            get
            {
                return _BoatTicketQueryKeyViewModelManager;
            }
            set
            {
                _BoatTicketQueryKeyViewModelManager = value;
            }
        }
        public System.Collections.Generic.IEnumerable<BoatTicketQueryKeyViewModel> BoatTicketQueryKeyViewModels
        {
            get
            {
#pragma warning disable
                return BoatTicketQueryKeyViewModelManager.ViewModels;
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
            // The cast after base initialization throws if the view model is not a
            // BoatTicketQueryKeyViewModel.
            InitializeBoatTicketQueryKey((BoatTicketQueryKeyViewModel)viewModel);
        }
        public virtual BoatTicketQueryKeyViewModel CreateBoatTicketQueryKey()
        {
            // Each call creates a new GUID text, so created view models get distinct identifiers.
            return (BoatTicketQueryKeyViewModel)this.Create(System.Guid.NewGuid().ToString());
        }
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new BoatTicketQueryKeyViewModel(this.EventAggregator);
        }
        public virtual void InitializeBoatTicketQueryKey(BoatTicketQueryKeyViewModel viewModel)
        {
            BoatTicketQueryKeyViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Taking the view model out after base disposal stops the manager from listing
            // disposed instances.
            BoatTicketQueryKeyViewModelManager.Remove(viewModel);
        }
    }
}
