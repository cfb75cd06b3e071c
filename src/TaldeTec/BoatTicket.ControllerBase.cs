/*
 * Keeps BoatTicket view models in an injected manager and routes their ChooseFlightNumber command
 * to this controller. CreateBoatTicket builds one under a new GUID identifier, and CreateEmpty
 * returns the raw instance on the shared event aggregator. Initialize binds the command and
 * registers the view model; DisposingViewModel unregisters it. The command runs from its Action
 * into ChooseFlightNumberHandler and then into the virtual ChooseFlightNumber, which is empty here
 * and meant to be overridden.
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
    public class BoatTicketControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<BoatTicketViewModel> _BoatTicketViewModelManager;
        /// <summary>
        /// The container assigns this as "BoatTicket"; it must be set before any view model is
        /// initialized, since Initialize adds to it.
        /// </summary>
        [uFrame.IOC.Inject("BoatTicket")]
        public uFrame.MVVM.ViewModels.IViewModelManager<BoatTicketViewModel> BoatTicketViewModelManager
        {
            get
            {
                return _BoatTicketViewModelManager;
            }
            set
            {
                _BoatTicketViewModelManager = value;
            }
        }
        public System.Collections.Generic.IEnumerable<BoatTicketViewModel> BoatTicketViewModels
        {
            get
            {
#pragma warning disable
                return BoatTicketViewModelManager.ViewModels;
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
            // Base initialization comes first; the cast throws for any view model that is not a
            // BoatTicketViewModel.
            InitializeBoatTicket((BoatTicketViewModel)viewModel);
        }
        public virtual BoatTicketViewModel CreateBoatTicket()
        {
            // A fresh GUID string per call gives every created view model its own identifier.
            return (BoatTicketViewModel)this.Create(System.Guid.NewGuid().ToString());
        }
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new BoatTicketViewModel(this.EventAggregator);
        }
        public virtual void InitializeBoatTicket(BoatTicketViewModel viewModel)
        {
            // Binding the action before adding means any view model in the manager already routes
            // ChooseFlightNumber here.
            viewModel.ChooseFlightNumber.Action = ChooseFlightNumberHandler;
            BoatTicketViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            BoatTicketViewModelManager.Remove(viewModel);
        }
        /// <summary>
        /// Empty hook for a subclass; the argument is the sending ticket, or null for a sender of
        /// another type.
        /// </summary>
        public virtual void ChooseFlightNumber(BoatTicketViewModel viewModel)
        {
        }
        public virtual void ChooseFlightNumberHandler(ChooseFlightNumberCommand command)
        {
            // The as cast turns a foreign sender into null rather than an exception, so overrides
            // should check for null.
            this.ChooseFlightNumber(command.Sender as BoatTicketViewModel);
        }
    }
}
