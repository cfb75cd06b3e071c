namespace TaldeTec
{
    using System.Collections.Generic;
    using System;
    using UniRx;
    using UnityEngine;
    using Newtonsoft.Json.Linq ;
    
    
    /// <summary>
    /// This class provides a base for the UserNicknameController class, which could contains Generator only code.  You should not modify this class.  To add/override methods, modify the UserNicknameController class instead.

    /// </summary>
    public class UserNicknameControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<UserNicknameViewModel> _UserNicknameViewModelManager;

        public UserNicknameControllerBase()
        {
        }

        /// <summary>
        /// Injected under the name "UserNickname". If nothing is bound under it, the field stays
        /// null and the members below throw.
        /// </summary>
        [uFrame.IOC.Inject("UserNickname")]
        public uFrame.MVVM.ViewModels.IViewModelManager<UserNicknameViewModel> UserNicknameViewModelManager
        {
            get
            {
                return _UserNicknameViewModelManager;
            }
            set
            {
                _UserNicknameViewModelManager = value;
            }
        }
        
        /// <summary>
        /// The ViewModels collection contains all ViewModel instances associated with this controller
        /// </summary>
        public IEnumerable<UserNicknameViewModel> UserNicknameViewModels
        {
            get
            {
                // Fails until the manager has been injected.
                return UserNicknameViewModelManager.ViewModels;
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
            this.InitializeUserNickname((UserNicknameViewModel)viewModel);
        }
        
        public virtual UserNicknameViewModel CreateUserNickname()
        {
            // A new GUID string is passed as the identifier on each call.
            return (UserNicknameViewModel)Create(System.Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new UserNicknameViewModel(EventAggregator);
        }
        
        public virtual void InitializeUserNickname(UserNicknameViewModel viewModel)
        {
            // Wires the command before adding the model. Overrides must call the base, or the
            // command has no action and the model is not managed.
            viewModel.GetNickname.Action = GetNicknameHandler;
            UserNicknameViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);

            // The model stays in the manager until the base disposal is done.
            UserNicknameViewModelManager.Remove(viewModel);
        }

        /// <summary>
        /// Handler for GetNickname Command.
        /// </summary>
        public virtual void GetNickname(UserNicknameViewModel viewModel)
        {
        }

        public virtual void GetNicknameHandler(GetNicknameCommand command)
        {
          
            // The "as" cast means GetNickname receives null when the sender is not a
            // UserNicknameViewModel.
            GetNickname(command.Sender as UserNicknameViewModel);
        }
    }
}
