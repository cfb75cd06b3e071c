using TaldeTec;
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.IOC;
namespace TaldeTec
{
    /// <summary>
    /// Base controller for the food store screen; it routes the Refresh command to an overridable
    /// method and tracks view models in the injected manager.
    /// </summary>
    public class StoreFoodGuiControllerBase : Controller
    {
        
        private IViewModelManager<StoreFoodGuiViewModel> _StoreFoodGuiViewModelManager;

		/// <summary>
        /// The Controller constructor is required because it's required by the ViewManager.
        /// </summary>
        public StoreFoodGuiControllerBase()
        {
        }
		    
        [Inject("StoreFoodGui")]
        public IViewModelManager<StoreFoodGuiViewModel> StoreFoodGuiViewModelManager
        {
            get { return _StoreFoodGuiViewModelManager; }
            set { _StoreFoodGuiViewModelManager = value; }
        }

        /// <summary>
        /// This property gets all of the viewmodels of type StoreFoodGuiViewModel
        /// </summary>
        public IEnumerable<StoreFoodGuiViewModel> StoreFoodGuiViewModels
        {
            get { return StoreFoodGuiViewModelManager.ViewModels; }
        }

        public override void Setup()
        {
			base.Setup();
			
        }

		/// <summary>
        /// Creates view-model controllers for StoreFoodGui
        /// </summary>
        /// <param name="viewModel"></param>
		public override void Initialize(ViewModel viewModel)
		{
        	base.Initialize(viewModel);
			// The cast throws if the view model is not a StoreFoodGuiViewModel.
			InitializeStoreFoodGui((StoreFoodGuiViewModel)viewModel);
		}

        /// <summary>
        /// Default method used for creating a new StoreFoodGui instance
        /// </summary>	
		public virtual StoreFoodGuiViewModel CreateStoreFoodGui()
        {
			// A new GUID string serves as the identifier, keeping every created instance distinct.
			return (StoreFoodGuiViewModel)Create(System.Guid.NewGuid().ToString());
        } 
		
		public override ViewModel CreateEmpty()
		{
			return new StoreFoodGuiViewModel(EventAggregator);
		}
        public virtual void InitializeStoreFoodGui(StoreFoodGuiViewModel viewModel)
        {
			// Bound before registration so Refresh is handled as soon as the view model is in use.
			viewModel.Refresh.Action = RefreshHandler;
			StoreFoodGuiViewModelManager.Add(viewModel);
        }
		/// <summary>
		/// This occurs when a ViewModel is being disposed.
        /// Normally, this would be when we remove a ViewModel from the Manager for say deleting a 'StoreFoodGui'
		/// </summary>
		/// <param name="viewModel"></param>
		public override void DisposingViewModel(ViewModel viewModel)
		{
			base.DisposingViewModel(viewModel);
			// Keeps StoreFoodGuiViewModels free of disposed instances.
			StoreFoodGuiViewModelManager.Remove(viewModel);
		}   
		#region Command Callbacks
        // This method is called when the command  is executed, this calls the Refresh command.  
        public virtual void Refresh (StoreFoodGuiViewModel viewModel){}

        public virtual void RefreshHandler(RefreshCommand command)
		{
			// Refresh receives null when the sender is some other view model type.
			Refresh(command.Sender as StoreFoodGuiViewModel );
		}
		#endregion
    }
    
}
