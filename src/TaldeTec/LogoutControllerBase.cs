/*
 * Binds Logout view models to this controller. On Initialize, each view model's Logout command is
 * pointed at LogoutHandler, and the view model joins the injected manager until DisposingViewModel
 * removes it. LogoutHandler casts the command's Sender to LogoutViewModel and passes it to Logout,
 * which is empty here and overridden by LogoutController.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Kernel;


namespace TaldeTec
{
    public class LogoutControllerBase : Controller
    {
        
        private IViewModelManager<LogoutViewModel> _LogoutViewModelManager; 
    
        [Inject("Logout")]
        public IViewModelManager<LogoutViewModel> LogoutViewModelManager
        {
            get { return _LogoutViewModelManager; }
            set { _LogoutViewModelManager = value; }
        }
    
        public IEnumerable<LogoutViewModel> LogoutViewModels
        {
            get { return LogoutViewModelManager.ViewModels; }
        }
    
        public override void Setup()
        {
            base.Setup();
        }
    
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Because of the as cast, a view model of any other type reaches InitializeLogout as
            // null.
            InitializeLogout(viewModel as LogoutViewModel);
        }
    
        public virtual LogoutViewModel CreateLogout()
        {
            return Create(Guid.NewGuid().ToString()) as LogoutViewModel;
        }
        
        public override ViewModel CreateEmpty()
        {
            return new LogoutViewModel(EventAggregator);
        }
        
        public virtual void InitializeLogout(LogoutViewModel viewModel)
        {
            viewModel.Logout.Action = LogoutHandler;
            
            LogoutViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(ViewModel viewModel)
        {
            // The base disposal runs first. The view model then leaves the manager and so drops
            // out of LogoutViewModels.
            base.DisposingViewModel(viewModel);
            LogoutViewModelManager.Remove(viewModel);
        }
        
        public virtual void Logout(LogoutViewModel viewModel)
        {
        }
        public virtual void LogoutHandler(LogoutCommand command)
        {
            this.Logout(command.Sender as LogoutViewModel);
        }

    }
}
