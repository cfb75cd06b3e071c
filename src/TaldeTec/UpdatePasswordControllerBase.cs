/*
 * Binds UpdatePassword view models to this controller. Initialize casts each view model, points
 * its UpdatePassword command at UpdatePasswordHandler, and adds it to the injected manager, which
 * removes it in DisposingViewModel after the base disposal. The handler casts the command's Sender
 * back and calls UpdatePassword, an empty virtual hook left for a subclass to implement.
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
    public class UpdatePasswordControllerBase : Controller
    {
        
        private IViewModelManager<UpdatePasswordViewModel> _UpdatePasswordViewModelManager; 
    
        [Inject("UpdatePassword")]
        public IViewModelManager<UpdatePasswordViewModel> UpdatePasswordViewModelManager
        {
            get { return _UpdatePasswordViewModelManager; }
            set { _UpdatePasswordViewModelManager = value; }
        }
    
        public IEnumerable<UpdatePasswordViewModel> UpdatePasswordViewModels
        {
            // Returns the manager's collection, so it reads only view models added in
            // InitializeUpdatePassword and not yet removed, and it needs the manager injected
            // first.
            get { return UpdatePasswordViewModelManager.ViewModels; }
        }
    
        public override void Setup()
        {
            base.Setup();
        }
    
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeUpdatePassword(viewModel as UpdatePasswordViewModel);
        }
    
        public virtual UpdatePasswordViewModel CreateUpdatePassword()
        {
            return Create(Guid.NewGuid().ToString()) as UpdatePasswordViewModel;
        }
        
        public override ViewModel CreateEmpty()
        {
            return new UpdatePasswordViewModel(EventAggregator);
        }
        
        public virtual void InitializeUpdatePassword(UpdatePasswordViewModel viewModel)
        {
            // Assigning the action here means that executing the view model's command runs
            // UpdatePasswordHandler.
            viewModel.UpdatePassword.Action = UpdatePasswordHandler;
            
            UpdatePasswordViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            UpdatePasswordViewModelManager.Remove(viewModel);
        }
        
        public virtual void UpdatePassword(UpdatePasswordViewModel viewModel)
        {
        }
        public virtual void UpdatePasswordHandler(UpdatePasswordCommand command)
        {
            // Because of the as cast, a Sender of another type reaches UpdatePassword as null.
            this.UpdatePassword(command.Sender as UpdatePasswordViewModel);
        }

    }
}
