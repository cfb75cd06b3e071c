/*
 * Base controller for the user-grade GUI view model. InitializeUserGradeGui binds the GetUserGrade
 * and Commands commands to their handlers and adds the model to the manager injected under
 * "UserGradeGui", and DisposingViewModel removes it. Each handler forwards the command's sender to
 * its hook, and both hooks are empty here.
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
    public class UserGradeGuiControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager<UserGradeGuiViewModel> _UserGradeGuiViewModelManager;

        [uFrame.IOC.Inject("UserGradeGui")]
        public IViewModelManager<UserGradeGuiViewModel> UserGradeGuiViewModelManager
        {
            get { return _UserGradeGuiViewModelManager; }
            set { _UserGradeGuiViewModelManager = value; }
        }

        public IEnumerable<UserGradeGuiViewModel> UserGradeGuiViewModels
        {
            get { return UserGradeGuiViewModelManager.ViewModels; }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException for a view model of another type.
            InitializeUserGradeGui((UserGradeGuiViewModel)viewModel);
        }

        public virtual UserGradeGuiViewModel CreateUserGradeGui()
        {
            // Each created model gets a new GUID string as its identifier.
            return (UserGradeGuiViewModel)Create(Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new UserGradeGuiViewModel(EventAggregator);
        }

        public virtual void InitializeUserGradeGui(UserGradeGuiViewModel viewModel)
        {
            viewModel.GetUserGrade.Action = GetUserGradeHandler;
            // Both actions are bound before registration, so every model added to the manager here
            // already has them set.
            viewModel.Commands.Action = CommandsHandler;
            UserGradeGuiViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            UserGradeGuiViewModelManager.Remove(viewModel);
        }
        public virtual void GetUserGrade(UserGradeGuiViewModel viewModel)
        {
        }
        public virtual void Commands(UserGradeGuiViewModel viewModel)
        {
        }
        public virtual void GetUserGradeHandler(GetUserGradeCommand command)
        {
            // A sender of another type becomes null through the as-cast.
            GetUserGrade(command.Sender as UserGradeGuiViewModel);
        }
        public virtual void CommandsHandler(CommandsCommand command)
        {
            Commands(command.Sender as UserGradeGuiViewModel);
        }
    }
}
