namespace TaldeTec
{
    using System.Collections.Generic;
    using System;
    using UniRx;
    using UnityEngine;
    using Newtonsoft.Json.Linq ;
    
    
    /// <summary>
    /// This class provides a base for the UserCenterGradeController class, which could contains Generator only code.  You should not modify this class.  To add/override methods, modify the UserCenterGradeController class instead.

    /// </summary>
    public class UserCenterGradeControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<UserCenterGradeViewModel> _UserCenterGradeViewModelManager;

        public UserCenterGradeControllerBase()
        {
        }

        /// <summary>
        /// Injected under the name "UserCenterGrade". If nothing is bound under it, the field stays
        /// null and the members below throw.
        /// </summary>
        [uFrame.IOC.Inject("UserCenterGrade")]
        public uFrame.MVVM.ViewModels.IViewModelManager<UserCenterGradeViewModel> UserCenterGradeViewModelManager
        {
            get
            {
                return _UserCenterGradeViewModelManager;
            }
            set
            {
                _UserCenterGradeViewModelManager = value;
            }
        }
        
        /// <summary>
        /// The ViewModels collection contains all ViewModel instances associated with this controller
        /// </summary>
        public IEnumerable<UserCenterGradeViewModel> UserCenterGradeViewModels
        {
            get
            {
                // Fails with NullReferenceException until the manager has been injected.
                return UserCenterGradeViewModelManager.ViewModels;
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
            
            // This is a direct cast, so any other view model type throws InvalidCastException.
            this.InitializeUserCenterGrade((UserCenterGradeViewModel)viewModel);
        }
        
        public virtual UserCenterGradeViewModel CreateUserCenterGrade()
        {
            // Each call passes a newly generated GUID string as the identifier.
            return (UserCenterGradeViewModel)Create(System.Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new UserCenterGradeViewModel(EventAggregator);
        }
        
        public virtual void InitializeUserCenterGrade(UserCenterGradeViewModel viewModel)
        {
            // The command is wired before registration. An override must call the base to keep
            // both the wiring and the manager entry.
            viewModel.GetUserGrade.Action = GetUserGradeHandler;
            UserCenterGradeViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);

            // The model leaves the manager only after the base disposal has finished.
            UserCenterGradeViewModelManager.Remove(viewModel);
        }

        /// <summary>
        /// Handler for GetUserGrade Command.
        /// </summary>
        public virtual void GetUserGrade(UserCenterGradeViewModel viewModel)
        {
        }

        public virtual void GetUserGradeHandler(GetUserGradeCommand command)
        {
          
            // The "as" cast passes null to GetUserGrade when the sender is not a
            // UserCenterGradeViewModel.
            GetUserGrade(command.Sender as UserCenterGradeViewModel);
        }
    }
}
