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
    /// Base controller for the travel note screen; it has no commands and only registers and
    /// unregisters its view models.
    /// </summary>
    public class TravelNoteGuiControllerBase : Controller
    {
        
        private IViewModelManager<TravelNoteGuiViewModel> _TravelNoteGuiViewModelManager;

		/// <summary>
        /// The Controller constructor is required because it's required by the ViewManager.
        /// </summary>
        public TravelNoteGuiControllerBase()
        {
        }
		    
        [Inject("TravelNoteGui")]
        public IViewModelManager<TravelNoteGuiViewModel> TravelNoteGuiViewModelManager
        {
            get { return _TravelNoteGuiViewModelManager; }
            set { _TravelNoteGuiViewModelManager = value; }
        }

        /// <summary>
        /// This property gets all of the viewmodels of type TravelNoteGuiViewModel
        /// </summary>
        public IEnumerable<TravelNoteGuiViewModel> TravelNoteGuiViewModels
        {
            get { return TravelNoteGuiViewModelManager.ViewModels; }
        }

        public override void Setup()
        {
			base.Setup();
			
        }

		/// <summary>
        /// Creates view-model controllers for TravelNoteGui
        /// </summary>
        /// <param name="viewModel"></param>
		public override void Initialize(ViewModel viewModel)
		{
        	base.Initialize(viewModel);
			// The cast throws for any view model of another type.
			InitializeTravelNoteGui((TravelNoteGuiViewModel)viewModel);
		}

        /// <summary>
        /// Default method used for creating a new TravelNoteGui instance
        /// </summary>	
		public virtual TravelNoteGuiViewModel CreateTravelNoteGui()
        {
			// Each instance gets a fresh GUID string as its identifier.
			return (TravelNoteGuiViewModel)Create(System.Guid.NewGuid().ToString());
        } 
		
		public override ViewModel CreateEmpty()
		{
			return new TravelNoteGuiViewModel(EventAggregator);
		}
        public virtual void InitializeTravelNoteGui(TravelNoteGuiViewModel viewModel)
        {
			// Registration is the whole initialization, since this screen binds no commands.
			TravelNoteGuiViewModelManager.Add(viewModel);
        }
		/// <summary>
		/// This occurs when a ViewModel is being disposed.
        /// Normally, this would be when we remove a ViewModel from the Manager for say deleting a 'TravelNoteGui'
		/// </summary>
		/// <param name="viewModel"></param>
		public override void DisposingViewModel(ViewModel viewModel)
		{
			base.DisposingViewModel(viewModel);
			// Stops TravelNoteGuiViewModels from listing disposed screens.
			TravelNoteGuiViewModelManager.Remove(viewModel);
		}   
    }
    
}
