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
    /// Base controller for one food store list entry; it has no commands and only tracks its view
    /// models in the injected manager.
    /// </summary>
    public class StoreFoodItemControllerBase : Controller
    {
        
        private IViewModelManager<StoreFoodItemViewModel> _StoreFoodItemViewModelManager;

		/// <summary>
        /// The Controller constructor is required because it's required by the ViewManager.
        /// </summary>
        public StoreFoodItemControllerBase()
        {
        }
		    
        [Inject("StoreFoodItem")]
        public IViewModelManager<StoreFoodItemViewModel> StoreFoodItemViewModelManager
        {
            get { return _StoreFoodItemViewModelManager; }
            set { _StoreFoodItemViewModelManager = value; }
        }

        /// <summary>
        /// This property gets all of the viewmodels of type StoreFoodItemViewModel
        /// </summary>
        public IEnumerable<StoreFoodItemViewModel> StoreFoodItemViewModels
        {
            get { return StoreFoodItemViewModelManager.ViewModels; }
        }

        public override void Setup()
        {
			base.Setup();
			
        }

		/// <summary>
        /// Creates view-model controllers for StoreFoodItem
        /// </summary>
        /// <param name="viewModel"></param>
		public override void Initialize(ViewModel viewModel)
		{
        	base.Initialize(viewModel);
			// The cast throws for any view model that is not a StoreFoodItemViewModel.
			InitializeStoreFoodItem((StoreFoodItemViewModel)viewModel);
		}

        /// <summary>
        /// Default method used for creating a new StoreFoodItem instance
        /// </summary>	
		public virtual StoreFoodItemViewModel CreateStoreFoodItem()
        {
			// Each call uses a new GUID string, so list entries never share an identifier.
			return (StoreFoodItemViewModel)Create(System.Guid.NewGuid().ToString());
        } 
		
		public override ViewModel CreateEmpty()
		{
			return new StoreFoodItemViewModel(EventAggregator);
		}
        public virtual void InitializeStoreFoodItem(StoreFoodItemViewModel viewModel)
        {
			// Registration is the whole setup, since an entry binds no commands.
			StoreFoodItemViewModelManager.Add(viewModel);
        }
		/// <summary>
		/// This occurs when a ViewModel is being disposed.
        /// Normally, this would be when we remove a ViewModel from the Manager for say deleting a 'StoreFoodItem'
		/// </summary>
		/// <param name="viewModel"></param>
		public override void DisposingViewModel(ViewModel viewModel)
		{
			base.DisposingViewModel(viewModel);
			// Without this, StoreFoodItemViewModels would still list disposed entries.
			StoreFoodItemViewModelManager.Remove(viewModel);
		}   
    }
    
}
