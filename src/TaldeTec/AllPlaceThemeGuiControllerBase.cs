/*
 * Generated uFrame MVVM controller base for AllPlaceThemeGui view models. Initialize registers
 * each view model with the injected manager and wires its Refresh command, and DisposingViewModel
 * removes it again, so the manager holds the live instances. Refresh is an empty virtual hook for
 * a subclass to override; RefreshHandler routes every Refresh command to it.
 */
namespace TaldeTec
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;
    using uFrame.IOC;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Services;
    using uFrame.Kernel;
    public class AllPlaceThemeGuiControllerBase : uFrame.MVVM.Controller
    {
        
        /// <summary>
        /// Backing field for the injected manager; it stays null until the container injects it.
        /// </summary>
        private IViewModelManager<AllPlaceThemeGuiViewModel> _AllPlaceThemeGuiViewModelManager;
        
        /// <summary>
        /// The container resolves the manager registered under this key, so every controller of
        /// this type shares one registry.
        /// </summary>
        [Inject("AllPlaceThemeGui")]
        public IViewModelManager<AllPlaceThemeGuiViewModel> AllPlaceThemeGuiViewModelManager
        {
            get
            {
                return this._AllPlaceThemeGuiViewModelManager;
            }
            set
            {
                this._AllPlaceThemeGuiViewModelManager = value;
            }
        }
        /// <summary>
        /// Enumerates the manager directly, so it reflects adds and removes made by Initialize and
        /// DisposingViewModel.
        /// </summary>
        public IEnumerable<AllPlaceThemeGuiViewModel> AllPlaceThemeGuiViewModels
        {
            get
            {
                return AllPlaceThemeGuiViewModelManager.ViewModels;
            }
        }
        public override void Setup()
        {
            base.Setup();
        }
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Direct cast: any other view model type throws InvalidCastException here.
            this.InitializeAllPlaceThemeGui(((AllPlaceThemeGuiViewModel)(viewModel)));
        }
        public virtual AllPlaceThemeGuiViewModel CreateAllPlaceThemeGui()
        {
            // A fresh GUID string serves as the identifier, so each call creates a distinct view
            // model.
            return (AllPlaceThemeGuiViewModel)this.Create(Guid.NewGuid().ToString());
        }
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new AllPlaceThemeGuiViewModel(this.EventAggregator);
        }
        public virtual void InitializeAllPlaceThemeGui(AllPlaceThemeGuiViewModel viewModel)
        {
            // Without this assignment, executing Refresh on the view model would not reach this
            // controller.
            viewModel.Refresh.Action = RefreshHandler;
            this.AllPlaceThemeGuiViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Keeps AllPlaceThemeGuiViewModels free of disposed instances.
            this.AllPlaceThemeGuiViewModelManager.Remove(viewModel);
        }
        public virtual void Refresh(AllPlaceThemeGuiViewModel viewModel)
        {
        }
        public virtual void RefreshHandler(RefreshCommand command)
        {
            // The as-cast passes null to Refresh when the sender is not an
            // AllPlaceThemeGuiViewModel.
            this.Refresh((command.Sender as AllPlaceThemeGuiViewModel));
        }
    }
}
