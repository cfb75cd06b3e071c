/*
 * Controller for AtlasDetailGui view models that registers each one in an injected manager and
 * routes its GetAtlas and Save commands back to itself. CreateAtlasDetailGui builds an instance
 * under a new GUID, and CreateEmpty gives the bare object on the shared event aggregator.
 * Initialize assigns both command actions and adds the view model to the manager;
 * DisposingViewModel removes it. A command flows from its Action to the matching handler and then
 * to a virtual method that is empty here, so the real work lives in a subclass override.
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
    public class AtlasDetailGuiControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<AtlasDetailGuiViewModel> _AtlasDetailGuiViewModelManager;
        /// <summary>
        /// The container injects this as "AtlasDetailGui"; it must be present before any initialize
        /// or dispose call reaches it.
        /// </summary>
        [uFrame.IOC.Inject("AtlasDetailGui")]
        public uFrame.MVVM.ViewModels.IViewModelManager<AtlasDetailGuiViewModel> AtlasDetailGuiViewModelManager
        {
            get
            {
                return _AtlasDetailGuiViewModelManager;
            }
            set
            {
                _AtlasDetailGuiViewModelManager = value;
            }
        }
        public System.Collections.Generic.IEnumerable<AtlasDetailGuiViewModel> AtlasDetailGuiViewModels
        {
            get
            {
#pragma warning disable
                return AtlasDetailGuiViewModelManager.ViewModels;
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
            // Base setup runs first; the cast throws if the view model is of another type.
            InitializeAtlasDetailGui((AtlasDetailGuiViewModel)viewModel);
        }
        public virtual AtlasDetailGuiViewModel CreateAtlasDetailGui()
        {
            // A new GUID string per call gives each created view model its own identifier.
            return (AtlasDetailGuiViewModel)this.Create(System.Guid.NewGuid().ToString());
        }
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new AtlasDetailGuiViewModel(this.EventAggregator);
        }
        public virtual void InitializeAtlasDetailGui(AtlasDetailGuiViewModel viewModel)
        {
            // Both actions are set before the view model is added, so any view model the manager
            // lists already routes GetAtlas and Save here.
            viewModel.GetAtlas.Action = GetAtlasHandler;
            viewModel.Save.Action = SaveHandler;
            AtlasDetailGuiViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            AtlasDetailGuiViewModelManager.Remove(viewModel);
        }
        /// <summary>
        /// Empty hook for a subclass. It receives the sending view model, or null when the sender
        /// was not an AtlasDetailGuiViewModel.
        /// </summary>
        public virtual void GetAtlas(AtlasDetailGuiViewModel viewModel)
        {
        }
        public virtual void Save(AtlasDetailGuiViewModel viewModel)
        {
        }
        public virtual void GetAtlasHandler(GetAtlasCommand command)
        {
            // The as cast yields null instead of throwing for a foreign sender, so overrides must
            // cope with a null argument.
            this.GetAtlas(command.Sender as AtlasDetailGuiViewModel);
        }
        public virtual void SaveHandler(SaveCommand command)
        {
            this.Save(command.Sender as AtlasDetailGuiViewModel);
        }
    }
}
