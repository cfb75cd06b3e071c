/*
 * Base controller for accomplishment item view models, built on uFrame MVVM. Initialize casts each
 * view model to AccomplishmentItemViewModel and passes it to InitializeAccomplishmentItem. That
 * method points the item's ClickAccomplishment command at ClickAccomplishmentHandler and adds the
 * item to an injected manager. DisposingViewModel removes it again, so
 * AccomplishmentItemViewModels reflects what the manager holds. A command run goes through the
 * handler to the virtual ClickAccomplishment, which is empty here and overridden in
 * AccomplishmentItemController.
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
    public partial class AccomplishmentItemControllerBase : Controller
    {
        
        private IViewModelManager<AccomplishmentItemViewModel> _AccomplishmentItemViewModelManager;
        
        public AccomplishmentItemControllerBase()
        {
        }

        /// <summary>
        /// The container fills this under the key "AccomplishmentItem". The members below
        /// dereference it, so it must be injected before they run.
        /// </summary>
        [uFrame.IOC.Inject("AccomplishmentItem")]
        public IViewModelManager<AccomplishmentItemViewModel> AccomplishmentItemViewModelManager
        {
            get
            {
                return this._AccomplishmentItemViewModelManager;
            }
            set
            {
                this._AccomplishmentItemViewModelManager = value;
            }
        }

        /// <summary>
        /// Reads through to the manager on every access.
        /// </summary>
        public IEnumerable<AccomplishmentItemViewModel> AccomplishmentItemViewModels
        {
            get
            {
                return this.AccomplishmentItemViewModelManager.ViewModels;
            }
        }

        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // This is a direct cast, so a view model of another type throws InvalidCastException
            // here.
            this.InitializeAccomplishmentItem(((AccomplishmentItemViewModel)(viewModel)));
        }
        
        public virtual AccomplishmentItemViewModel CreateAccomplishmentItem()
        {
            // A fresh GUID string is used as the identifier for each call, giving every created
            // item a distinct one.
            return ((AccomplishmentItemViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty()
        {
            // The new view model gets this controller's EventAggregator.
            return new AccomplishmentItemViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeAccomplishmentItem(AccomplishmentItemViewModel viewModel)
        {
            // After this line, executing the command on the view model calls
            // ClickAccomplishmentHandler on this controller.
            viewModel.ClickAccomplishment.Action = ClickAccomplishmentHandler;
            this.AccomplishmentItemViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // The base runs first, and then the item leaves the manager's collection.
            this.AccomplishmentItemViewModelManager.Remove(viewModel);
        }
        
        public virtual void ClickAccomplishment(AccomplishmentItemViewModel viewModel)
        {
        }
        
        public virtual void ClickAccomplishmentHandler(ClickAccomplishmentCommand command)
        {
            // The as cast gives null when the sender is not an AccomplishmentItemViewModel, and
            // that null is passed on to ClickAccomplishment.
            this.ClickAccomplishment(command.Sender as AccomplishmentItemViewModel);
        }
    }
}
