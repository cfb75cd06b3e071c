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
    /// Base controller for the scenic spot screen; it routes the RefreshData command to an
    /// overridable method and tracks view models in the injected manager.
    /// </summary>
    public class ScenicSpotGuiControllerBase : Controller
    {
        
        private IViewModelManager<ScenicSpotGuiViewModel> _ScenicSpotGuiViewModelManager;

		/// <summary>
        /// The Controller constructor is required because it's required by the ViewManager.
        /// </summary>
        public ScenicSpotGuiControllerBase()
        {
        }
		    
        [Inject("ScenicSpotGui")]
        public IViewModelManager<ScenicSpotGuiViewModel> ScenicSpotGuiViewModelManager
        {
            get { return _ScenicSpotGuiViewModelManager; }
            set { _ScenicSpotGuiViewModelManager = value; }
        }

        /// <summary>
        /// This property gets all of the viewmodels of type ScenicSpotGuiViewModel
        /// </summary>
        public IEnumerable<ScenicSpotGuiViewModel> ScenicSpotGuiViewModels
        {
            get { return ScenicSpotGuiViewModelManager.ViewModels; }
        }

        public override void Setup()
        {
			base.Setup();
			
        }

		/// <summary>
        /// Creates view-model controllers for ScenicSpotGui
        /// </summary>
        /// <param name="viewModel"></param>
		public override void Initialize(ViewModel viewModel)
		{
        	base.Initialize(viewModel);
			// The cast throws if the view model is not a ScenicSpotGuiViewModel.
			InitializeScenicSpotGui((ScenicSpotGuiViewModel)viewModel);
		}

        /// <summary>
        /// Default method used for creating a new ScenicSpotGui instance
        /// </summary>	
		public virtual ScenicSpotGuiViewModel CreateScenicSpotGui()
        {
			// A new GUID string is the identifier, so each call creates a separate instance.
			return (ScenicSpotGuiViewModel)Create(System.Guid.NewGuid().ToString());
        } 
		
		public override ViewModel CreateEmpty()
		{
			return new ScenicSpotGuiViewModel(EventAggregator);
		}
        public virtual void InitializeScenicSpotGui(ScenicSpotGuiViewModel viewModel)
        {
			// The handler is bound before registration so a refresh issued right after creation is
			// handled.
			viewModel.RefreshData.Action = RefreshDataHandler;
			ScenicSpotGuiViewModelManager.Add(viewModel);
        }
		/// <summary>
		/// This occurs when a ViewModel is being disposed.
        /// Normally, this would be when we remove a ViewModel from the Manager for say deleting a 'ScenicSpotGui'
		/// </summary>
		/// <param name="viewModel"></param>
		public override void DisposingViewModel(ViewModel viewModel)
		{
			base.DisposingViewModel(viewModel);
			// Keeps ScenicSpotGuiViewModels limited to live instances.
			ScenicSpotGuiViewModelManager.Remove(viewModel);
		}   
		#region Command Callbacks
        // This method is called when the command  is executed, this calls the RefreshData command.  
        public virtual void RefreshData (ScenicSpotGuiViewModel viewModel){}

        public virtual void RefreshDataHandler(RefreshDataCommand command)
		{
			// The sender arrives as null when it is not a ScenicSpotGuiViewModel, and overrides
			// must allow for that.
			RefreshData(command.Sender as ScenicSpotGuiViewModel );
		}
		#endregion
    }
    
}
