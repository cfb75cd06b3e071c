/*
 * Base controller for the accomplishments list view model, built on uFrame MVVM. Initialize casts
 * each view model to AccomplishmentsViewModel and calls InitializeAccomplishments. That method
 * binds the view model's GetAccomplishments command to GetAccomplishmentsHandler and adds the view
 * model to an injected manager. DisposingViewModel removes it from that manager. A command run
 * reaches the virtual GetAccomplishments, which does nothing here and is overridden in
 * AccomplishmentsController to load the data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.Kernel;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UnityEngine.Events;

namespace TaldeTec
{
    public partial class AccomplishmentsControllerBase : Controller
    {
        
        private IViewModelManager<AccomplishmentsViewModel> _AccomplishmentsViewModelManager;
        
        public AccomplishmentsControllerBase()
        {
        }

        /// <summary>
        /// The container injects this under the key "Accomplishments". The members below use it
        /// without a null check, so injection has to happen first.
        /// </summary>
        [uFrame.IOC.Inject("Accomplishments")]
        public IViewModelManager<AccomplishmentsViewModel> AccomplishmentsViewModelManager
        {
            get
            {
                return this._AccomplishmentsViewModelManager;
            }
            set
            {
                this._AccomplishmentsViewModelManager = value;
            }
        }

        /// <summary>
        /// Returns the manager's collection on every access, without storing it.
        /// </summary>
        public IEnumerable<AccomplishmentsViewModel> AccomplishmentsViewModels
        {
            get
            {
                return this.AccomplishmentsViewModelManager.ViewModels;
            }
        }

        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // A direct cast, so a view model of any other type throws InvalidCastException.
            this.InitializeAccomplishments(((AccomplishmentsViewModel)(viewModel)));
        }
        
        public virtual AccomplishmentsViewModel CreateAccomplishments()
        {
            // Each instance is created under a new GUID string, so no two share an identifier.
            return ((AccomplishmentsViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty()
        {
            // The new view model receives this controller's EventAggregator.
            return new AccomplishmentsViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeAccomplishments(AccomplishmentsViewModel viewModel)
        {
            // Executing the command on the view model now calls GetAccomplishmentsHandler on this
            // controller.
            viewModel.GetAccomplishments.Action = GetAccomplishmentsHandler;
            this.AccomplishmentsViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // The base disposal runs before the view model is taken out of the manager.
            this.AccomplishmentsViewModelManager.Remove(viewModel);
        }
        
        public virtual void GetAccomplishments(AccomplishmentsViewModel viewModel)
        {
        }
        
        public virtual void GetAccomplishmentsHandler(GetAccomplishmentsCommand command)
        {
            // When the sender is not an AccomplishmentsViewModel, the as cast passes null, and the
            // override in AccomplishmentsController returns early on null.
            GetAccomplishments(command.Sender as AccomplishmentsViewModel);
        }
    }
}
