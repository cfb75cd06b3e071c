/*
 * Controller base that manages ServeGuiViewModel instances through an injected manager and routes
 * their GetAllServes command. On initialization each view model is cast, its GetAllServes command
 * is pointed at GetAllServesHandler, and the view model is added to the manager. Disposal removes
 * it again. When the command fires, the handler takes the command's Sender as a ServeGuiViewModel
 * and passes it to the empty virtual GetAllServes, which is the hook a subclass overrides to do
 * the real work.
 */
namespace TaldeTec
{
    using UnityEngine;
    using System.Collections;
    using uFrame.MVVM;
    using System.Collections.Generic;
    using System;
    using uFrame.MVVM.ViewModels;
    using uFrame.Kernel;    
    using TaldeTec;
    
    
    public class ServeGuiControllerBase : Controller
    {
        
        private IViewModelManager<ServeGuiViewModel> _ServeGuiViewModelManager;
        
        /// <summary>
        /// Injected under the "ServeGui" key. It must be set before Initialize, DisposingViewModel
        /// or ServeGuiViewModels is used, because none of them checks it for null.
        /// </summary>
        [uFrame.IOC.InjectAttribute("ServeGui")]
        public IViewModelManager<ServeGuiViewModel> ServeGuiViewModelManager
        {
            get
            {
                return _ServeGuiViewModelManager;
            }
            set
            {
                _ServeGuiViewModelManager = value;
            }
        }
        
        public IEnumerable<ServeGuiViewModel> ServeGuiViewModels
        {
            get
            {
                return this.ServeGuiViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeServeGui((ServeGuiViewModel)viewModel);
        }
        
        public virtual ServeGuiViewModel CreateServeGui()
        {
            return ((ServeGuiViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty()
        {
            return new ServeGuiViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeServeGui(ServeGuiViewModel viewModel)
        {
            // The assignment replaces whatever Action the command held before. From here on,
            // invoking GetAllServes on this view model lands in GetAllServesHandler on this
            // controller.
            viewModel.GetAllServes.Action = new Action<GetAllServesCommand>(this.GetAllServesHandler);
            this.ServeGuiViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.ServeGuiViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Called when GetAllServes is invoked on an item of type ServeGuiViewModel
        /// </summary>
        /// <param name="viewModel"></param>
        public virtual void GetAllServes(ServeGuiViewModel viewModel)
        {
        }
        
        public virtual void GetAllServesHandler(GetAllServesCommand command)
        {
            // The as-cast gives null when Sender is not a ServeGuiViewModel, and in that case
            // GetAllServes receives null.
            this.GetAllServes((command.Sender as ServeGuiViewModel));
        }
    }
}
