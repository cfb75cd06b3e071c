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
    /// Base controller for a hotel label entry; it routes the Click command to an overridable
    /// method and tracks view models in the injected manager.
    /// </summary>
    public class TravelHotelLabelItemControllerBase : Controller
    {
        
        private IViewModelManager<TravelHotelLabelItemViewModel> _TravelHotelLabelItemViewModelManager;

		/// <summary>
        /// The Controller constructor is required because it's required by the ViewManager.
        /// </summary>
        public TravelHotelLabelItemControllerBase()
        {
        }
		    
        [Inject("TravelHotelLabelItem")]
        public IViewModelManager<TravelHotelLabelItemViewModel> TravelHotelLabelItemViewModelManager
        {
            get { return _TravelHotelLabelItemViewModelManager; }
            set { _TravelHotelLabelItemViewModelManager = value; }
        }

        /// <summary>
        /// This property gets all of the viewmodels of type TravelHotelLabelItemViewModel
        /// </summary>
        public IEnumerable<TravelHotelLabelItemViewModel> TravelHotelLabelItemViewModels
        {
            get { return TravelHotelLabelItemViewModelManager.ViewModels; }
        }

        public override void Setup()
        {
			base.Setup();
			
        }

		/// <summary>
        /// Creates view-model controllers for TravelHotelLabelItem
        /// </summary>
        /// <param name="viewModel"></param>
		public override void Initialize(ViewModel viewModel)
		{
        	base.Initialize(viewModel);
			// The cast throws if the view model is not a TravelHotelLabelItemViewModel.
			InitializeTravelHotelLabelItem((TravelHotelLabelItemViewModel)viewModel);
		}

        /// <summary>
        /// Default method used for creating a new TravelHotelLabelItem instance
        /// </summary>	
		public virtual TravelHotelLabelItemViewModel CreateTravelHotelLabelItem()
        {
			// A new GUID string is the identifier, so each label is a separate instance.
			return (TravelHotelLabelItemViewModel)Create(System.Guid.NewGuid().ToString());
        } 
		
		public override ViewModel CreateEmpty()
		{
			return new TravelHotelLabelItemViewModel(EventAggregator);
		}
        public virtual void InitializeTravelHotelLabelItem(TravelHotelLabelItemViewModel viewModel)
        {
			// The handler is bound before registration so clicks on a registered label always
			// reach this controller.
			viewModel.Click.Action = ClickHandler;
			TravelHotelLabelItemViewModelManager.Add(viewModel);
        }
		/// <summary>
		/// This occurs when a ViewModel is being disposed.
        /// Normally, this would be when we remove a ViewModel from the Manager for say deleting a 'TravelHotelLabelItem'
		/// </summary>
		/// <param name="viewModel"></param>
		public override void DisposingViewModel(ViewModel viewModel)
		{
			base.DisposingViewModel(viewModel);
			// Keeps TravelHotelLabelItemViewModels limited to labels that are still alive.
			TravelHotelLabelItemViewModelManager.Remove(viewModel);
		}   
		#region Command Callbacks
        // This method is called when the command  is executed, this calls the Click command.  
        public virtual void Click (TravelHotelLabelItemViewModel viewModel){}

        public virtual void ClickHandler(ClickCommand command)
		{
			// Click receives null when the sender is not a TravelHotelLabelItemViewModel, and
			// overrides must handle that.
			Click(command.Sender as TravelHotelLabelItemViewModel );
		}
		#endregion
    }
    
}
