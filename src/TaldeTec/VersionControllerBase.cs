namespace TaldeTec
{
    using System.Collections.Generic;
    using System;
    using UniRx;
    using UnityEngine;
    using Newtonsoft.Json.Linq ;
    
    
    /// <summary>
    /// This class provides a base for the VersionController class, which could contains Generator only code.  You should not modify this class.  To add/override methods, modify the VersionController class instead.

    /// </summary>
    public class VersionControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<VersionViewModel> _VersionViewModelManager;

        public VersionControllerBase()
        {
        }

        /// <summary>
        /// Injected under the name "Version". If nothing is bound under it, the field stays null
        /// and the members below throw.
        /// </summary>
        [uFrame.IOC.Inject("Version")]
        public uFrame.MVVM.ViewModels.IViewModelManager<VersionViewModel> VersionViewModelManager
        {
            get
            {
                return _VersionViewModelManager;
            }
            set
            {
                _VersionViewModelManager = value;
            }
        }
        
        /// <summary>
        /// The ViewModels collection contains all ViewModel instances associated with this controller
        /// </summary>
        public IEnumerable<VersionViewModel> VersionViewModels
        {
            get
            {
                // Throws NullReferenceException until the manager has been injected.
                return VersionViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();

        }
        
        /// <summary>
        /// Used to initialize a viewModel after it is created, mainly by using the CreateViewModel method.
        /// </summary>
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            
            // This is a direct cast, so a view model of another type throws InvalidCastException.
            this.InitializeVersion((VersionViewModel)viewModel);
        }
        
        public virtual VersionViewModel CreateVersion()
        {
            // A fresh GUID string is the identifier on every call.
            return (VersionViewModel)Create(System.Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new VersionViewModel(EventAggregator);
        }
        
        public virtual void InitializeVersion(VersionViewModel viewModel)
        {
            // Wires the command before registration. An override must call the base to keep both
            // steps.
            viewModel.GetVersion.Action = GetVersionHandler;
            VersionViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);

            // Runs after the base disposal has finished.
            VersionViewModelManager.Remove(viewModel);
        }

        /// <summary>
        /// Handler for GetVersion Command.
        /// </summary>
        public virtual void GetVersion(VersionViewModel viewModel)
        {
        }

        public virtual void GetVersionHandler(GetVersionCommand command)
        {
          
            // The "as" cast hands GetVersion null when the sender is not a VersionViewModel.
            GetVersion(command.Sender as VersionViewModel);
        }
    }
}
