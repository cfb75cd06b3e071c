/*
 * Routes three third-party login commands, LoginWX, LoginWEIBO and LoginQQ, from ThirdLogin view
 * models to controller methods. Initialize casts each view model, assigns one handler per command,
 * and adds the view model to the injected manager, which keeps it until DisposingViewModel. Each
 * handler casts its command's Sender back to ThirdLoginViewModel and calls the matching empty
 * virtual method, so a subclass decides what each login does.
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
    public class ThirdLoginControllerBase : Controller
    {
        
        private IViewModelManager<ThirdLoginViewModel> _ThirdLoginViewModelManager; 
    
        [Inject("ThirdLogin")]
        public IViewModelManager<ThirdLoginViewModel> ThirdLoginViewModelManager
        {
            get { return _ThirdLoginViewModelManager; }
            set { _ThirdLoginViewModelManager = value; }
        }
    
        public IEnumerable<ThirdLoginViewModel> ThirdLoginViewModels
        {
            get { return ThirdLoginViewModelManager.ViewModels; }
        }
    
        public override void Setup()
        {
            base.Setup();
        }
    
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeThirdLogin(viewModel as ThirdLoginViewModel);
        }
    
        public virtual ThirdLoginViewModel CreateThirdLogin()
        {
            // A new Guid string is the identifier, so repeated calls never reuse one.
            return Create(Guid.NewGuid().ToString()) as ThirdLoginViewModel;
        }
        
        public override ViewModel CreateEmpty()
        {
            return new ThirdLoginViewModel(EventAggregator);
        }
        
        public virtual void InitializeThirdLogin(ThirdLoginViewModel viewModel)
        {
            viewModel.LoginWX.Action = LoginWXHandler;
            viewModel.LoginWEIBO.Action = LoginWEIBOHandler;
            viewModel.LoginQQ.Action = LoginQQHandler;
            
            // All three command actions are set before registration, so every view model held by
            // the manager already has its handlers.
            ThirdLoginViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            ThirdLoginViewModelManager.Remove(viewModel);
        }
        
        public virtual void LoginWX(ThirdLoginViewModel viewModel)
        {
        }
        public virtual void LoginWEIBO(ThirdLoginViewModel viewModel)
        {
        }
        public virtual void LoginQQ(ThirdLoginViewModel viewModel)
        {
        }
        public virtual void LoginWXHandler(LoginWXCommand command)
        {
            // Because of the as cast, a Sender that is not a ThirdLoginViewModel reaches LoginWX
            // as null; the other two handlers behave the same way.
            this.LoginWX(command.Sender as ThirdLoginViewModel);
        }
        public virtual void LoginWEIBOHandler(LoginWEIBOCommand command)
        {
            this.LoginWEIBO(command.Sender as ThirdLoginViewModel);
        }
        public virtual void LoginQQHandler(LoginQQCommand command)
        {
            this.LoginQQ(command.Sender as ThirdLoginViewModel);
        }

    }
}
