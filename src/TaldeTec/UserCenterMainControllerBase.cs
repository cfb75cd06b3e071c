namespace TaldeTec
{
    using System.Collections.Generic;
    using System;
    using UniRx;
    using UnityEngine;
    using Newtonsoft.Json.Linq ;
    
    
    /// <summary>
    /// This class provides a base for the UserCenterMainController class, which could contains Generator only code.  You should not modify this class.  To add/override methods, modify the UserCenterMainController class instead.

    /// </summary>
    public class UserCenterMainControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<UserCenterMainViewModel> _UserCenterMainViewModelManager;

        public UserCenterMainControllerBase()
        {
        }

        /// <summary>
        /// Injected under the name "UserCenterMain". If nothing is bound under it, the field stays
        /// null and the members below throw.
        /// </summary>
        [uFrame.IOC.Inject("UserCenterMain")]
        public uFrame.MVVM.ViewModels.IViewModelManager<UserCenterMainViewModel> UserCenterMainViewModelManager
        {
            get
            {
                return _UserCenterMainViewModelManager;
            }
            set
            {
                _UserCenterMainViewModelManager = value;
            }
        }
        
        /// <summary>
        /// The ViewModels collection contains all ViewModel instances associated with this controller
        /// </summary>
        public IEnumerable<UserCenterMainViewModel> UserCenterMainViewModels
        {
            get
            {
                // Throws if the manager was never injected.
                return UserCenterMainViewModelManager.ViewModels;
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
            this.InitializeUserCenterMain((UserCenterMainViewModel)viewModel);
        }
        
        public virtual UserCenterMainViewModel CreateUserCenterMain()
        {
            // A fresh GUID string serves as the identifier, so repeated calls never share one.
            return (UserCenterMainViewModel)Create(System.Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new UserCenterMainViewModel(EventAggregator);
        }
        
        public virtual void InitializeUserCenterMain(UserCenterMainViewModel viewModel)
        {
            // All three count commands are wired before the model joins the manager. An override
            // that drops the base call leaves all three without an action and the model
            // unregistered.
            viewModel.GetPlaceCount.Action = GetPlaceCountHandler;
            viewModel.GetRouteCount.Action = GetRouteCountHandler;
            viewModel.GetUserSignetCount.Action = GetUserSignetCountHandler;
            UserCenterMainViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);

            // Removal follows the base disposal, so the model is still listed while that runs.
            UserCenterMainViewModelManager.Remove(viewModel);
        }

        /// <summary>
        /// Handler for GetPlaceCount Command.
        /// </summary>
        public virtual void GetPlaceCount(UserCenterMainViewModel viewModel)
        {
        }
        /// <summary>
        /// Handler for GetRouteCount Command.
        /// </summary>
        public virtual void GetRouteCount(UserCenterMainViewModel viewModel)
        {
        }
        /// <summary>
        /// Handler for GetUserSignetCount Command.
        /// </summary>
        public virtual void GetUserSignetCount(UserCenterMainViewModel viewModel)
        {
        }

        public virtual void GetPlaceCountHandler(GetPlaceCountCommand command)
        {
          
            // The "as" cast gives GetPlaceCount a null argument when the sender is not a
            // UserCenterMainViewModel.
            GetPlaceCount(command.Sender as UserCenterMainViewModel);
        }
        public virtual void GetRouteCountHandler(GetRouteCountCommand command)
        {
          
            // GetRouteCount likewise receives null for a sender of any other type.
            GetRouteCount(command.Sender as UserCenterMainViewModel);
        }
        public virtual void GetUserSignetCountHandler(GetUserSignetCountCommand command)
        {
          
            // GetUserSignetCount likewise receives null for a sender of any other type. Overrides
            // of all three must allow for it.
            GetUserSignetCount(command.Sender as UserCenterMainViewModel);
        }
    }
}
