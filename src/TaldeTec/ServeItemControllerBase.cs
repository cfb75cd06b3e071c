/*
 * Controller base that creates ServeItemViewModel instances and tracks them in an injected
 * view-model manager. CreateServeItem asks the base Controller for one under a new GUID string,
 * and CreateEmpty supplies a fresh ServeItemViewModel bound to this controller's event aggregator.
 * Initialize casts the incoming view model and passes it to the virtual InitializeServeItem, which
 * adds it to the manager. A subclass that overrides that method must call the base version, or the
 * view model is never registered. DisposingViewModel removes it, so ServeItemViewModels reflects
 * live instances.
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
    
    
    public class ServeItemControllerBase : Controller
    {
        
        private IViewModelManager<ServeItemViewModel> _ServeItemViewModelManager;
        
        /// <summary>
        /// Injected under the "ServeItem" key. It is dereferenced without a null check, so it must
        /// be set before any view model is initialized or disposed.
        /// </summary>
        [uFrame.IOC.InjectAttribute("ServeItem")]
        public IViewModelManager<ServeItemViewModel> ServeItemViewModelManager
        {
            get
            {
                return _ServeItemViewModelManager;
            }
            set
            {
                _ServeItemViewModelManager = value;
            }
        }
        
        public IEnumerable<ServeItemViewModel> ServeItemViewModels
        {
            get
            {
                return this.ServeItemViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The direct cast throws InvalidCastException for any view model that is not a
            // ServeItemViewModel.
            InitializeServeItem((ServeItemViewModel)viewModel);
        }
        
        public virtual ServeItemViewModel CreateServeItem()
        {
            return ((ServeItemViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty()
        {
            return new ServeItemViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeServeItem(ServeItemViewModel viewModel)
        {
            ServeItemViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            ServeItemViewModelManager.Remove(viewModel);
        }
    }
}
