/*
 * Base controller for the award detail GUI. It binds each ShowAwardGuiViewModel's GetData command
 * to GetData and keeps the view model registered in an injected manager while it exists.
 * Initialize casts the general view model and calls InitializeShowAwardGui, which a subclass
 * overrides and calls first. Disposal removes the model from the manager again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using TaldeTec;


namespace TaldeTec
{
    
    public class ShowAwardGuiControllerBase : uFrame.MVVM.Controller
    {
        
        private uFrame.MVVM.ViewModels.IViewModelManager<ShowAwardGuiViewModel> _ShowAwardGuiViewModelManager;
        
        public ShowAwardGuiControllerBase()
        {
        }
        
        /// <summary>
        /// The manager is resolved under the name "ShowAwardGui", and every member that reads it
        /// depends on this injection having happened.
        /// </summary>
        [uFrame.IOC.Inject("ShowAwardGui")]
        public uFrame.MVVM.ViewModels.IViewModelManager<ShowAwardGuiViewModel> ShowAwardGuiViewModelManager
        {
            get
            {
                return this._ShowAwardGuiViewModelManager;
            }
            set
            {
                this._ShowAwardGuiViewModelManager = value;
            }
        }
        
        public IEnumerable<ShowAwardGuiViewModel> ShowAwardGuiViewModels
        {
            get
            {
                return this.ShowAwardGuiViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeShowAwardGui(((ShowAwardGuiViewModel)(viewModel)));
        }
        
        public virtual ShowAwardGuiViewModel CreateShowAwardGui()
        {
            // Each created view model gets a fresh GUID string as its identifier.
            return ((ShowAwardGuiViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty()
        {
            return new ShowAwardGuiViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeShowAwardGui(ShowAwardGuiViewModel viewModel)
        {
            viewModel.GetData.Action = new System.Action<GetDataCommand>(this.GetDataHandler);
            this.ShowAwardGuiViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.ShowAwardGuiViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Does nothing here; subclasses supply the loading.
        /// </summary>
        public virtual void GetData(ShowAwardGuiViewModel viewModel)
        {
        }
        
        /// <summary>
        /// The sender is cast with as, so a command sent by another view model type reaches GetData
        /// as null.
        /// </summary>
        public virtual void GetDataHandler(GetDataCommand command)
        {
            this.GetData(command.Sender as ShowAwardGuiViewModel);
        }
    }
}
