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
    /// Base controller for a single scenic spot place; it has no commands and only registers and
    /// unregisters its view models.
    /// </summary>
    public class ScenicSpotPlaceControllerBase : Controller
    {
        
        private IViewModelManager<ScenicSpotPlaceViewModel> _ScenicSpotPlaceViewModelManager;

		/// <summary>
        /// The Controller constructor is required because it's required by the ViewManager.
        /// </summary>
        public ScenicSpotPlaceControllerBase()
        {
        }
		    
        [Inject("ScenicSpotPlace")]
        public IViewModelManager<ScenicSpotPlaceViewModel> ScenicSpotPlaceViewModelManager
        {
            get { return _ScenicSpotPlaceViewModelManager; }
            set { _ScenicSpotPlaceViewModelManager = value; }
        }

        /// <summary>
        /// This property gets all of the viewmodels of type ScenicSpotPlaceViewModel
        /// </summary>
        public IEnumerable<ScenicSpotPlaceViewModel> ScenicSpotPlaceViewModels
        {
            get { return ScenicSpotPlaceViewModelManager.ViewModels; }
        }

        public override void Setup()
        {
			base.Setup();
			
        }

		/// <summary>
        /// Creates view-model controllers for ScenicSpotPlace
        /// </summary>
        /// <param name="viewModel"></param>
		public override void Initialize(ViewModel viewModel)
		{
        	base.Initialize(viewModel);
			// The cast throws for any view model of another type.
			InitializeScenicSpotPlace((ScenicSpotPlaceViewModel)viewModel);
		}

        /// <summary>
        /// Default method used for creating a new ScenicSpotPlace instance
        /// </summary>	
		public virtual ScenicSpotPlaceViewModel CreateScenicSpotPlace()
        {
			// Each instance gets a new GUID string as its identifier.
			return (ScenicSpotPlaceViewModel)Create(System.Guid.NewGuid().ToString());
        } 
		
		public override ViewModel CreateEmpty()
		{
			return new ScenicSpotPlaceViewModel(EventAggregator);
		}
        public virtual void InitializeScenicSpotPlace(ScenicSpotPlaceViewModel viewModel)
        {
			// Registration is the only setup, since this view model binds no commands.
			ScenicSpotPlaceViewModelManager.Add(viewModel);
        }
		/// <summary>
		/// This occurs when a ViewModel is being disposed.
        /// Normally, this would be when we remove a ViewModel from the Manager for say deleting a 'ScenicSpotPlace'
		/// </summary>
		/// <param name="viewModel"></param>
		public override void DisposingViewModel(ViewModel viewModel)
		{
			base.DisposingViewModel(viewModel);
			// Stops the manager from reporting disposed places in ScenicSpotPlaceViewModels.
			ScenicSpotPlaceViewModelManager.Remove(viewModel);
		}   
    }
    
}
