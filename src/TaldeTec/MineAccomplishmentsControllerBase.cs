/*
 * Base controller for MineAccomplishmentsViewModel, built on uFrame MVVM. Initialize casts the
 * incoming view model and hands it to InitializeMineAccomplishments. That method binds the
 * GetAccomplishments command to GetAccomplishmentsHandler and adds the view model to an injected
 * manager. DisposingViewModel removes it from the manager again, so MineAccomplishmentsViewModels
 * follows what the manager holds. The handler forwards to the virtual GetAccomplishments, which is
 * empty here and overridden in MineAccomplishmentsController to do the loading.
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
    public partial class MineAccomplishmentsControllerBase : Controller
    {
        
        private IViewModelManager<MineAccomplishmentsViewModel> _MineAccomplishmentsViewModelManager;
        
        public MineAccomplishmentsControllerBase()
        {
        }

        /// <summary>
        /// Injected under the key "MineAccomplishments". Initialize, DisposingViewModel and
        /// MineAccomplishmentsViewModels all dereference it, so it must be set before any of them
        /// runs.
        /// </summary>
        [uFrame.IOC.Inject("MineAccomplishments")]
        public IViewModelManager<MineAccomplishmentsViewModel> MineAccomplishmentsViewModelManager
        {
            get
            {
                return this._MineAccomplishmentsViewModelManager;
            }
            set
            {
                this._MineAccomplishmentsViewModelManager = value;
            }
        }

        /// <summary>
        /// Delegates to the manager each time it is read.
        /// </summary>
        public IEnumerable<MineAccomplishmentsViewModel> MineAccomplishmentsViewModels
        {
            get
            {
                return this.MineAccomplishmentsViewModelManager.ViewModels;
            }
        }

        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The explicit cast throws InvalidCastException for a view model of another type.
            this.InitializeMineAccomplishments(((MineAccomplishmentsViewModel)(viewModel)));
        }
        
        public virtual MineAccomplishmentsViewModel CreateMineAccomplishments()
        {
            // A new GUID string gives each created view model its own identifier.
            return ((MineAccomplishmentsViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty()
        {
            // Hands the controller's EventAggregator to the new view model.
            return new MineAccomplishmentsViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeMineAccomplishments(MineAccomplishmentsViewModel viewModel)
        {
            // From here on, executing the command on the view model runs
            // GetAccomplishmentsHandler.
            viewModel.GetAccomplishments.Action = GetAccomplishmentsHandler;
            this.MineAccomplishmentsViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // The base disposal happens first, and then the manager drops the view model.
            this.MineAccomplishmentsViewModelManager.Remove(viewModel);
        }
        
        public virtual void GetAccomplishments(MineAccomplishmentsViewModel viewModel)
        {
        }
        
        public virtual void GetAccomplishmentsHandler(GetAccomplishmentsCommand command)
        {
            // A sender of another type becomes null through the as cast, and the derived
            // GetAccomplishments returns early on null.
            GetAccomplishments(command.Sender as MineAccomplishmentsViewModel);
        }
    }
}
