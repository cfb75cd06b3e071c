namespace TaldeTec
{
    using System.Collections.Generic;
    using System;
    using UniRx;
    using UnityEngine;
    using Newtonsoft.Json.Linq ;
    
    
    /// <summary>
    /// This class provides a base for the UserIconController class, which could contains Generator only code.  You should not modify this class.  To add/override methods, modify the UserIconController class instead.

    /// </summary>
    public class UserIconControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<UserIconViewModel> _UserIconViewModelManager;

        public UserIconControllerBase()
        {
        }

        /// <summary>
        /// Injected under the name "UserIcon". If nothing is bound under it, the field stays null
        /// and the members below throw.
        /// </summary>
        [uFrame.IOC.Inject("UserIcon")]
        public uFrame.MVVM.ViewModels.IViewModelManager<UserIconViewModel> UserIconViewModelManager
        {
            get
            {
                return _UserIconViewModelManager;
            }
            set
            {
                _UserIconViewModelManager = value;
            }
        }
        
        /// <summary>
        /// The ViewModels collection contains all ViewModel instances associated with this controller
        /// </summary>
        public IEnumerable<UserIconViewModel> UserIconViewModels
        {
            get
            {
                // Throws NullReferenceException until the manager has been injected.
                return UserIconViewModelManager.ViewModels;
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
            this.InitializeUserIcon((UserIconViewModel)viewModel);
        }
        
        public virtual UserIconViewModel CreateUserIcon()
        {
            // Each call uses a newly generated GUID string as the identifier.
            return (UserIconViewModel)Create(System.Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new UserIconViewModel(EventAggregator);
        }
        
        public virtual void InitializeUserIcon(UserIconViewModel viewModel)
        {
            // Change, Set and Get are each wired to their own handler before registration. An
            // override must call the base to keep all three wired and the model registered.
            viewModel.ChangeUserIcon.Action = ChangeUserIconHandler;
            viewModel.SetUserIcon.Action = SetUserIconHandler;
            viewModel.GetUserIcon.Action = GetUserIconHandler;
            UserIconViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);

            // Runs after the base disposal has completed.
            UserIconViewModelManager.Remove(viewModel);
        }

        /// <summary>
        /// Handler for ChangeUserIcon Command.
        /// </summary>
        public virtual void ChangeUserIcon(UserIconViewModel viewModel)
        {
        }
        /// <summary>
        /// Handler for SetUserIcon Command.
        /// </summary>
        public virtual void SetUserIcon(UserIconViewModel viewModel)
        {
        }
        /// <summary>
        /// Handler for GetUserIcon Command.
        /// </summary>
        public virtual void GetUserIcon(UserIconViewModel viewModel)
        {
        }

        public virtual void ChangeUserIconHandler(ChangeUserIconCommand command)
        {
          
            // The "as" cast passes null to ChangeUserIcon when the sender is not a
            // UserIconViewModel.
            ChangeUserIcon(command.Sender as UserIconViewModel);
        }
        public virtual void SetUserIconHandler(SetUserIconCommand command)
        {
          
            // SetUserIcon receives null for a sender of another type.
            SetUserIcon(command.Sender as UserIconViewModel);
        }
        public virtual void GetUserIconHandler(GetUserIconCommand command)
        {
          
            // GetUserIcon receives null for a sender of another type. Overrides must check for
            // null.
            GetUserIcon(command.Sender as UserIconViewModel);
        }
    }
}
