/*
 * Connects LoginByCode view models to this controller. Initialize casts each incoming view model,
 * points its GetCode and LoginByCode commands at the handlers below, and adds it to the injected
 * manager until DisposingViewModel removes it. When a command fires, its handler casts the
 * command's Sender back to LoginByCodeViewModel and passes it to an empty virtual method that a
 * subclass overrides to do the actual work.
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
    public class LoginByCodeControllerBase : Controller
    {
        
        /// <summary>
        /// Backing store for the injected manager. It stays null until the container sets the
        /// property, so every member that uses it needs injection to have run first.
        /// </summary>
        private IViewModelManager<LoginByCodeViewModel> _LoginByCodeViewModelManager; 
    
        [Inject("LoginByCode")]
        public IViewModelManager<LoginByCodeViewModel> LoginByCodeViewModelManager
        {
            get { return _LoginByCodeViewModelManager; }
            set { _LoginByCodeViewModelManager = value; }
        }
    
        public IEnumerable<LoginByCodeViewModel> LoginByCodeViewModels
        {
            get { return LoginByCodeViewModelManager.ViewModels; }
        }
            
            
        public override void Setup()
        {
            base.Setup();
        }
    
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeLoginByCode(viewModel as LoginByCodeViewModel);
        }
    
        public virtual LoginByCodeViewModel CreateLoginByCode()
        {
            // A fresh Guid string serves as the identifier, so each call asks Create for a view
            // model with an id of its own.
            return Create(Guid.NewGuid().ToString()) as LoginByCodeViewModel;
        }
        
        public override ViewModel CreateEmpty()
        {
            return new LoginByCodeViewModel(EventAggregator);
        }
        
        public virtual void InitializeLoginByCode(LoginByCodeViewModel viewModel)
        {
            viewModel.GetCode.Action = GetCodeHandler;
            viewModel.LoginByCode.Action = LoginByCodeHandler;
            
            // Registering here and removing in DisposingViewModel limits LoginByCodeViewModels to
            // view models that are initialized and not yet disposed.
            LoginByCodeViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            LoginByCodeViewModelManager.Remove(viewModel);
        }
        
        public virtual void GetCode(LoginByCodeViewModel viewModel)
        {
        }
        public virtual void LoginByCode(LoginByCodeViewModel viewModel)
        {
        }
        public virtual void GetCodeHandler(GetCodeCommand command)
        {
            this.GetCode(command.Sender as LoginByCodeViewModel);
        }
        public virtual void LoginByCodeHandler(LoginByCodeCommand command)
        {
            this.LoginByCode(command.Sender as LoginByCodeViewModel);
        }


    }
}
