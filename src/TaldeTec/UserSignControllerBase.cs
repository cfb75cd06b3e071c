/*
 * Base controller for user sign view models. InitializeUserSign binds ClickSign and GetUserSign to
 * their handlers and registers the model in the manager injected under "UserSign", and
 * DisposingViewModel removes it once the base cleanup has run. Each handler hands the command's
 * sender to an empty hook for subclasses.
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
    public class UserSignControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager<UserSignViewModel> _UserSignViewModelManager;

        [uFrame.IOC.Inject("UserSign")]
        public IViewModelManager<UserSignViewModel> UserSignViewModelManager
        {
            get { return _UserSignViewModelManager; }
            set { _UserSignViewModelManager = value; }
        }

        public IEnumerable<UserSignViewModel> UserSignViewModels
        {
            get { return UserSignViewModelManager.ViewModels; }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Any other view model type makes the cast throw InvalidCastException.
            InitializeUserSign((UserSignViewModel)viewModel);
        }

        public virtual UserSignViewModel CreateUserSign()
        {
            // Uses a fresh GUID string as the identifier, so each created model has its own.
            return (UserSignViewModel)Create(Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new UserSignViewModel(EventAggregator);
        }

        public virtual void InitializeUserSign(UserSignViewModel viewModel)
        {
            viewModel.ClickSign.Action = ClickSignHandler;
            viewModel.GetUserSign.Action = GetUserSignHandler;
            UserSignViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            UserSignViewModelManager.Remove(viewModel);
        }
        public virtual void ClickSign(UserSignViewModel viewModel)
        {
        }
        public virtual void GetUserSign(UserSignViewModel viewModel)
        {
        }
        public virtual void ClickSignHandler(ClickSignCommand command)
        {
            // A sender that is not a UserSignViewModel reaches ClickSign as null.
            // GetUserSignHandler behaves the same way.
            ClickSign(command.Sender as UserSignViewModel);
        }
        public virtual void GetUserSignHandler(GetUserSignCommand command)
        {
            GetUserSign(command.Sender as UserSignViewModel);
        }
    }
}
