/*
 * Manages the lifetime of AllTravelNoteGui view models through an injected manager.
 * CreateAllTravelNoteGui passes a new GUID string to the framework's Create, and CreateEmpty
 * yields the bare instance tied to the event aggregator. Initialize then records the instance in
 * the manager, and DisposingViewModel drops it. Nothing is wired to commands, so derived
 * controllers extend the virtual members.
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
    public class AllTravelNoteGuiControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<AllTravelNoteGuiViewModel> _AllTravelNoteGuiViewModelManager;
        /// <summary>
        /// The container supplies this under the "AllTravelNoteGui" key; AllTravelNoteGuiViewModels
        /// and the add and remove calls depend on it being set first.
        /// </summary>
        [uFrame.IOC.Inject("AllTravelNoteGui")]
        public uFrame.MVVM.ViewModels.IViewModelManager<AllTravelNoteGuiViewModel> AllTravelNoteGuiViewModelManager
        {
            get
            {
                return _AllTravelNoteGuiViewModelManager;
            }
            set
            {
                _AllTravelNoteGuiViewModelManager = value;
            }
        }
        public System.Collections.Generic.IEnumerable<AllTravelNoteGuiViewModel> AllTravelNoteGuiViewModels
        {
            get
            {
#pragma warning disable
                return AllTravelNoteGuiViewModelManager.ViewModels;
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
            // The cast after base initialization throws if some other view model type reaches this
            // controller.
            InitializeAllTravelNoteGui((AllTravelNoteGuiViewModel)viewModel);
        }
        public virtual AllTravelNoteGuiViewModel CreateAllTravelNoteGui()
        {
            // Every call generates a new GUID text, so no two created view models share an
            // identifier.
            return (AllTravelNoteGuiViewModel)this.Create(System.Guid.NewGuid().ToString());
        }
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new AllTravelNoteGuiViewModel(this.EventAggregator);
        }
        public virtual void InitializeAllTravelNoteGui(AllTravelNoteGuiViewModel viewModel)
        {
            AllTravelNoteGuiViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removal follows base disposal, keeping the manager's list to view models that are
            // still alive.
            AllTravelNoteGuiViewModelManager.Remove(viewModel);
        }
    }
}
