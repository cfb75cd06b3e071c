/*
 * Base controller for user-info view models. Each model passed to Initialize is cast, has
 * ChangeUserInfo and GetUserInfo bound to their handlers, and is added to the manager injected
 * under "UserInfo"; DisposingViewModel removes it after the base cleanup. The handlers pass the
 * command's sender to empty hooks that subclasses override.
 */
using System;
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.Kernel;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class UserInfoControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager<UserInfoViewModel> _UserInfoViewModelManager;

        [uFrame.IOC.Inject("UserInfo")]
        public IViewModelManager<UserInfoViewModel> UserInfoViewModelManager
        {
            get { return _UserInfoViewModelManager; }
            set { _UserInfoViewModelManager = value; }
        }

        public IEnumerable<UserInfoViewModel> UserInfoViewModels
        {
            // Throws NullReferenceException if no manager was injected.
            get { return UserInfoViewModelManager.ViewModels; }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Throws InvalidCastException when the model is not a UserInfoViewModel.
            InitializeUserInfo((UserInfoViewModel)viewModel);
        }

        public virtual UserInfoViewModel CreateUserInfo()
        {
            // A new GUID string is passed as the identifier on every call.
            return (UserInfoViewModel)Create(Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new UserInfoViewModel(EventAggregator);
        }

        public virtual void InitializeUserInfo(UserInfoViewModel viewModel)
        {
            viewModel.ChangeUserInfo.Action = ChangeUserInfoHandler;
            viewModel.GetUserInfo.Action = GetUserInfoHandler;
            UserInfoViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            UserInfoViewModelManager.Remove(viewModel);
        }
        public virtual void ChangeUserInfo(UserInfoViewModel viewModel)
        {
        }
        public virtual void GetUserInfo(UserInfoViewModel viewModel)
        {
        }
        public virtual void ChangeUserInfoHandler(ChangeUserInfoCommand command)
        {
            // The as-cast hands the hook null when the sender is of another type.
            ChangeUserInfo(command.Sender as UserInfoViewModel);
        }
        public virtual void GetUserInfoHandler(GetUserInfoCommand command)
        {
            GetUserInfo(command.Sender as UserInfoViewModel);
        }
    }
}
