/*
 * Keeps AllTravelHotelGui view models registered in an injected manager for as long as they live.
 * CreateAllTravelHotelGui has the framework build one under a new GUID identifier, and CreateEmpty
 * returns the raw instance sharing the controller's event aggregator. Initialize adds the result
 * to the manager, and DisposingViewModel takes it out again. No commands are bound here; behaviour
 * comes from subclasses overriding the virtual methods.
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
    public class AllTravelHotelGuiControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<AllTravelHotelGuiViewModel> _AllTravelHotelGuiViewModelManager;
        /// <summary>
        /// Injected by name as "AllTravelHotelGui"; every add, remove and enumeration goes through
        /// it, so it has to be set before view models are initialized.
        /// </summary>
        [uFrame.IOC.Inject("AllTravelHotelGui")]
        public uFrame.MVVM.ViewModels.IViewModelManager<AllTravelHotelGuiViewModel> AllTravelHotelGuiViewModelManager
        {
            get
            {
                return _AllTravelHotelGuiViewModelManager;
            }
            set
            {
                _AllTravelHotelGuiViewModelManager = value;
            }
        }
        public System.Collections.Generic.IEnumerable<AllTravelHotelGuiViewModel> AllTravelHotelGuiViewModels
        {
            get
            {
#pragma warning disable
                return AllTravelHotelGuiViewModelManager.ViewModels;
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
            // The base step runs first, then the cast, which throws for any view model that is not
            // an AllTravelHotelGuiViewModel.
            InitializeAllTravelHotelGui((AllTravelHotelGuiViewModel)viewModel);
        }
        public virtual AllTravelHotelGuiViewModel CreateAllTravelHotelGui()
        {
            // A fresh GUID string per call keeps identifiers distinct across created view models.
            return (AllTravelHotelGuiViewModel)this.Create(System.Guid.NewGuid().ToString());
        }
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new AllTravelHotelGuiViewModel(this.EventAggregator);
        }
        public virtual void InitializeAllTravelHotelGui(AllTravelHotelGuiViewModel viewModel)
        {
            AllTravelHotelGuiViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Taking the view model out of the manager after base disposal keeps the enumerable
            // limited to live instances.
            AllTravelHotelGuiViewModelManager.Remove(viewModel);
        }
    }
}
