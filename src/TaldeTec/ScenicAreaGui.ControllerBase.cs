/*
 * Controller for ScenicAreaGui view models that keeps each one registered in an injected manager
 * and forwards its GetScenicArea command to itself. CreateScenicAreaGui has the framework build an
 * instance under a new GUID, and CreateEmpty supplies the bare object with the event aggregator.
 * Initialize binds the command and adds the view model; DisposingViewModel removes it. The command
 * passes from its Action through GetScenicAreaHandler to the virtual GetScenicArea, which is empty
 * until a subclass overrides it.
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
    public class ScenicAreaGuiControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<ScenicAreaGuiViewModel> _ScenicAreaGuiViewModelManager;
        /// <summary>
        /// The container assigns this as "ScenicAreaGui"; registration, removal and
        /// ScenicAreaGuiViewModels all need it set first.
        /// </summary>
        [uFrame.IOC.Inject("ScenicAreaGui")]
        public uFrame.MVVM.ViewModels.IViewModelManager<ScenicAreaGuiViewModel> ScenicAreaGuiViewModelManager
        {
            get
            {
                return _ScenicAreaGuiViewModelManager;
            }
            set
            {
                _ScenicAreaGuiViewModelManager = value;
            }
        }
        public System.Collections.Generic.IEnumerable<ScenicAreaGuiViewModel> ScenicAreaGuiViewModels
        {
            get
            {
#pragma warning disable
                return ScenicAreaGuiViewModelManager.ViewModels;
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
            // Base initialization runs before the cast, which throws for a view model of another
            // type.
            InitializeScenicAreaGui((ScenicAreaGuiViewModel)viewModel);
        }
        public virtual ScenicAreaGuiViewModel CreateScenicAreaGui()
        {
            // A fresh GUID string per call keeps every created view model's identifier distinct.
            return (ScenicAreaGuiViewModel)this.Create(System.Guid.NewGuid().ToString());
        }
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new ScenicAreaGuiViewModel(this.EventAggregator);
        }
        public virtual void InitializeScenicAreaGui(ScenicAreaGuiViewModel viewModel)
        {
            // The action is set before the view model is added, so any instance the manager lists
            // already routes GetScenicArea here.
            viewModel.GetScenicArea.Action = GetScenicAreaHandler;
            ScenicAreaGuiViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            ScenicAreaGuiViewModelManager.Remove(viewModel);
        }
        /// <summary>
        /// Empty hook; a subclass override gets the requesting view model, or null when the sender
        /// is not a ScenicAreaGuiViewModel.
        /// </summary>
        public virtual void GetScenicArea(ScenicAreaGuiViewModel viewModel)
        {
        }
        public virtual void GetScenicAreaHandler(GetScenicAreaCommand command)
        {
            // Because of the as cast, a foreign sender arrives as null instead of raising an
            // exception, so overrides should check for it.
            this.GetScenicArea(command.Sender as ScenicAreaGuiViewModel);
        }
    }
}
