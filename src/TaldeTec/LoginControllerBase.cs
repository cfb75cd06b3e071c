/*
 * Wires Login view models to this controller. Initialize casts each view model, points its Login
 * command at LoginHandler, and adds it to the injected manager, which drops it again in
 * DisposingViewModel. LoginHandler casts the command's Sender back and calls Login, an empty
 * virtual hook for a subclass to fill.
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
    public class LoginControllerBase : Controller
    {
        
        private IViewModelManager<LoginViewModel> _LoginViewModelManager; 
    
        [Inject("Login")]
        public IViewModelManager<LoginViewModel> LoginViewModelManager
        {
            get { return _LoginViewModelManager; }
            set { _LoginViewModelManager = value; }
        }
    
        public IEnumerable<LoginViewModel> LoginViewModels
        {
            // Returns the manager's collection, so the manager must be injected before this
            // property is read.
            get { return LoginViewModelManager.ViewModels; }
        }
    
        public override void Setup()
        {
            base.Setup();
        }
    
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeLogin(viewModel as LoginViewModel);
        }
    
        public virtual LoginViewModel CreateLogin()
        {
            // Each call passes a new Guid string as the identifier, so no two created view models
            // share one.
            return Create(Guid.NewGuid().ToString()) as LoginViewModel;
        }
        
        public override ViewModel CreateEmpty()
        {
            return new LoginViewModel(EventAggregator);
        }
        
        public virtual void InitializeLogin(LoginViewModel viewModel)
        {
            viewModel.Login.Action = LoginHandler;
            
            LoginViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            LoginViewModelManager.Remove(viewModel);
        }
        
        public virtual void Login(LoginViewModel viewModel)
        {
        }
        public virtual void LoginHandler(LoginCommand command)
        {
            this.Login(command.Sender as LoginViewModel);
        }

    }
}
