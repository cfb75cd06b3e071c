namespace TaldeTec
{
    using System.Collections.Generic;
    using System;
    using UniRx;
    using UnityEngine;
    using Newtonsoft.Json.Linq ;
    
    
    /// <summary>
    /// This class provides a base for the PersonalInfoController class, which could contains Generator only code.  You should not modify this class.  To add/override methods, modify the PersonalInfoController class instead.

    /// </summary>
    public class PersonalInfoControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<PersonalInfoViewModel> _PersonalInfoViewModelManager;

        public PersonalInfoControllerBase()
        {
        }

        /// <summary>
        /// Injected under the name "PersonalInfo". If nothing is bound under it, the field stays
        /// null and every member that uses the manager throws.
        /// </summary>
        [uFrame.IOC.Inject("PersonalInfo")]
        public uFrame.MVVM.ViewModels.IViewModelManager<PersonalInfoViewModel> PersonalInfoViewModelManager
        {
            get
            {
                return _PersonalInfoViewModelManager;
            }
            set
            {
                _PersonalInfoViewModelManager = value;
            }
        }
        
        /// <summary>
        /// The ViewModels collection contains all ViewModel instances associated with this controller
        /// </summary>
        public IEnumerable<PersonalInfoViewModel> PersonalInfoViewModels
        {
            get
            {
                // Throws NullReferenceException if the manager was never injected.
                return PersonalInfoViewModelManager.ViewModels;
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
            this.InitializePersonalInfo((PersonalInfoViewModel)viewModel);
        }
        
        public virtual PersonalInfoViewModel CreatePersonalInfo()
        {
            // A fresh GUID string is used as the identifier, so every created view model gets its
            // own.
            return (PersonalInfoViewModel)Create(System.Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new PersonalInfoViewModel(EventAggregator);
        }
        
        public virtual void InitializePersonalInfo(PersonalInfoViewModel viewModel)
        {
            // Both commands are wired before the model is added to the manager. An override that
            // skips the base leaves both commands without an action.
            viewModel.ChangePersonalInfo.Action = ChangePersonalInfoHandler;
            viewModel.GetPersonalInfo.Action = GetPersonalInfoHandler;
            PersonalInfoViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);

            // Runs after the base disposal, so the model is still in the manager during that step.
            PersonalInfoViewModelManager.Remove(viewModel);
        }

        /// <summary>
        /// Handler for ChangePersonalInfo Command.
        /// </summary>
        public virtual void ChangePersonalInfo(PersonalInfoViewModel viewModel)
        {
        }
        /// <summary>
        /// Handler for GetPersonalInfo Command.
        /// </summary>
        public virtual void GetPersonalInfo(PersonalInfoViewModel viewModel)
        {
        }

        public virtual void ChangePersonalInfoHandler(ChangePersonalInfoCommand command)
        {
          
            // The "as" cast yields null when the sender is of another type, so ChangePersonalInfo
            // overrides must tolerate null.
            ChangePersonalInfo(command.Sender as PersonalInfoViewModel);
        }
        public virtual void GetPersonalInfoHandler(GetPersonalInfoCommand command)
        {
          
            // Same as above: GetPersonalInfo receives null when the sender is not a
            // PersonalInfoViewModel.
            GetPersonalInfo(command.Sender as PersonalInfoViewModel);
        }
    }
}
