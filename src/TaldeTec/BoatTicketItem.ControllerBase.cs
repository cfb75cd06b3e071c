/*
 * Controller that keeps BoatTicketItem view models listed in an injected manager for their
 * lifetime. CreateBoatTicketItem asks the framework to build one with a new GUID identifier, and
 * CreateEmpty provides the bare instance sharing the event aggregator. Initialize adds the view
 * model to the manager, and DisposingViewModel removes it. No commands are bound, so subclasses
 * supply behaviour through the virtual members.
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
    public class BoatTicketItemControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<BoatTicketItemViewModel> _BoatTicketItemViewModelManager;
        /// <summary>
        /// Filled by the container under "BoatTicketItem"; the add, the remove and the enumeration
        /// all need it set first.
        /// </summary>
        [uFrame.IOC.Inject("BoatTicketItem")]
        public uFrame.MVVM.ViewModels.IViewModelManager<BoatTicketItemViewModel> BoatTicketItemViewModelManager
        {
            get
            {
                return _BoatTicketItemViewModelManager;
            }
            set
            {
                _BoatTicketItemViewModelManager = value;
            }
        }
        public System.Collections.Generic.IEnumerable<BoatTicketItemViewModel> BoatTicketItemViewModels
        {
            get
            {
#pragma warning disable
                return BoatTicketItemViewModelManager.ViewModels;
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
            // The base step runs before the cast, which throws for any other view model type.
            InitializeBoatTicketItem((BoatTicketItemViewModel)viewModel);
        }
        public virtual BoatTicketItemViewModel CreateBoatTicketItem()
        {
            // A new GUID string on each call keeps identifiers from repeating.
            return (BoatTicketItemViewModel)this.Create(System.Guid.NewGuid().ToString());
        }
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new BoatTicketItemViewModel(this.EventAggregator);
        }
        public virtual void InitializeBoatTicketItem(BoatTicketItemViewModel viewModel)
        {
            BoatTicketItemViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removal after base disposal keeps BoatTicketItemViewModels limited to live
            // instances.
            BoatTicketItemViewModelManager.Remove(viewModel);
        }
    }
}
