/*
 * Binds SetPassword view models to this controller. Initialize casts each view model, sets its
 * SetPassword command to call SetPasswordHandler, and registers it with the injected manager,
 * which holds it until DisposingViewModel. The handler casts the command's Sender back to
 * SetPasswordViewModel and calls the empty virtual SetPassword, which SetPasswordController
 * overrides to send the password.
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
    public class SetPasswordControllerBase : Controller
    {
        
        private IViewModelManager<SetPasswordViewModel> _SetPasswordViewModelManager; 
    
        [Inject("SetPassword")]
        public IViewModelManager<SetPasswordViewModel> SetPasswordViewModelManager
        {
            get { return _SetPasswordViewModelManager; }
            set { _SetPasswordViewModelManager = value; }
        }
    
        public IEnumerable<SetPasswordViewModel> SetPasswordViewModels
        {
            get { return SetPasswordViewModelManager.ViewModels; }
        }
    
        public override void Setup()
        {
            base.Setup();
        }
    
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The as cast turns a view model of another type into null before
            // InitializeSetPassword reads its command.
            InitializeSetPassword(viewModel as SetPasswordViewModel);
        }
    
        public virtual SetPasswordViewModel CreateSetPassword()
        {
            return Create(Guid.NewGuid().ToString()) as SetPasswordViewModel;
        }
        
        public override ViewModel CreateEmpty()
        {
            return new SetPasswordViewModel(EventAggregator);
        }
        
        public virtual void InitializeSetPassword(SetPasswordViewModel viewModel)
        {
            viewModel.SetPassword.Action = SetPasswordHandler;
            
            // The command action is assigned before registration, so any view model listed in
            // SetPasswordViewModels already routes its command to this controller.
            SetPasswordViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            SetPasswordViewModelManager.Remove(viewModel);
        }
        
        public virtual void SetPassword(SetPasswordViewModel viewModel)
        {
        }
        public virtual void SetPasswordHandler(SetPasswordCommand command)
        {
            this.SetPassword(command.Sender as SetPasswordViewModel);
        }

    }
}
