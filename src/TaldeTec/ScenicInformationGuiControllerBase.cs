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
    /// Base controller for the scenic information screen; it has no commands and only tracks its
    /// view models in the injected manager.
    /// </summary>
    public class ScenicInformationGuiControllerBase : Controller
    {
        
        private IViewModelManager<ScenicInformationGuiViewModel> _ScenicInformationGuiViewModelManager;

		/// <summary>
        /// The Controller constructor is required because it's required by the ViewManager.
        /// </summary>
        public ScenicInformationGuiControllerBase()
        {
        }
		    
        [Inject("ScenicInformationGui")]
        public IViewModelManager<ScenicInformationGuiViewModel> ScenicInformationGuiViewModelManager
        {
            get { return _ScenicInformationGuiViewModelManager; }
            set { _ScenicInformationGuiViewModelManager = value; }
        }

        /// <summary>
        /// This property gets all of the viewmodels of type ScenicInformationGuiViewModel
        /// </summary>
        public IEnumerable<ScenicInformationGuiViewModel> ScenicInformationGuiViewModels
        {
            get { return ScenicInformationGuiViewModelManager.ViewModels; }
        }

        public override void Setup()
        {
			base.Setup();
			
        }

		/// <summary>
        /// Creates view-model controllers for ScenicInformationGui
        /// </summary>
        /// <param name="viewModel"></param>
		public override void Initialize(ViewModel viewModel)
		{
        	base.Initialize(viewModel);
			// The cast throws for any view model that is not a ScenicInformationGuiViewModel.
			InitializeScenicInformationGui((ScenicInformationGuiViewModel)viewModel);
		}

        /// <summary>
        /// Default method used for creating a new ScenicInformationGui instance
        /// </summary>	
		public virtual ScenicInformationGuiViewModel CreateScenicInformationGui()
        {
			// Each call uses a new GUID string as the identifier, so instances never share one.
			return (ScenicInformationGuiViewModel)Create(System.Guid.NewGuid().ToString());
        } 
		
		public override ViewModel CreateEmpty()
		{
			return new ScenicInformationGuiViewModel(EventAggregator);
		}
        public virtual void InitializeScenicInformationGui(ScenicInformationGuiViewModel viewModel)
        {
			// With no commands to bind, registering in the manager is the whole initialization.
			ScenicInformationGuiViewModelManager.Add(viewModel);
        }
		/// <summary>
		/// This occurs when a ViewModel is being disposed.
        /// Normally, this would be when we remove a ViewModel from the Manager for say deleting a 'ScenicInformationGui'
		/// </summary>
		/// <param name="viewModel"></param>
		public override void DisposingViewModel(ViewModel viewModel)
		{
			base.DisposingViewModel(viewModel);
			// Without this removal the ViewModels property would still list disposed instances.
			ScenicInformationGuiViewModelManager.Remove(viewModel);
		}   
    }
    
}
