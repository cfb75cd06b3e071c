/*
 * Registers HotelGui view models in an injected manager and routes their Refresh command back to
 * this controller. CreateHotelGui builds one under a fresh GUID, and CreateEmpty returns the bare
 * instance on the shared event aggregator. Initialize binds Refresh and adds the view model;
 * DisposingViewModel removes it. A refresh flows from the command's Action into RefreshHandler and
 * then into the virtual Refresh, which is empty here and left to a subclass override.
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
    public class HotelGuiControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<HotelGuiViewModel> _HotelGuiViewModelManager;
        /// <summary>
        /// Injected under "HotelGui"; it must be set before any view model is initialized, because
        /// Initialize adds to it.
        /// </summary>
        [uFrame.IOC.Inject("HotelGui")]
        public uFrame.MVVM.ViewModels.IViewModelManager<HotelGuiViewModel> HotelGuiViewModelManager
        {
            get
            {
                return _HotelGuiViewModelManager;
            }
            set
            {
                _HotelGuiViewModelManager = value;
            }
        }
        public System.Collections.Generic.IEnumerable<HotelGuiViewModel> HotelGuiViewModels
        {
            get
            {
#pragma warning disable
                return HotelGuiViewModelManager.ViewModels;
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
            // Base setup runs first; the cast throws for any view model that is not a
            // HotelGuiViewModel.
            InitializeHotelGui((HotelGuiViewModel)viewModel);
        }
        public virtual HotelGuiViewModel CreateHotelGui()
        {
            // A new GUID string per call gives each created view model its own identifier.
            return (HotelGuiViewModel)this.Create(System.Guid.NewGuid().ToString());
        }
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new HotelGuiViewModel(this.EventAggregator);
        }
        public virtual void InitializeHotelGui(HotelGuiViewModel viewModel)
        {
            // Binding before registering ensures every listed view model already routes Refresh
            // here.
            viewModel.Refresh.Action = RefreshHandler;
            HotelGuiViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            HotelGuiViewModelManager.Remove(viewModel);
        }
        /// <summary>
        /// Empty hook; overrides receive the refreshing view model, or null when the sender is of
        /// another type.
        /// </summary>
        public virtual void Refresh(HotelGuiViewModel viewModel)
        {
        }
        public virtual void RefreshHandler(RefreshCommand command)
        {
            // The as cast yields null for a foreign sender instead of throwing, so Refresh
            // overrides must allow null.
            this.Refresh(command.Sender as HotelGuiViewModel);
        }
    }
}
