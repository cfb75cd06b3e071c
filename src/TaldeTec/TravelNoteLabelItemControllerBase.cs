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
    /// Base controller for a travel note label; it shares the ClickNote command name with the note
    /// entry but binds it to its own view model type.
    /// </summary>
    public class TravelNoteLabelItemControllerBase : Controller
    {
        
        private IViewModelManager<TravelNoteLabelItemViewModel> _TravelNoteLabelItemViewModelManager;

		/// <summary>
        /// The Controller constructor is required because it's required by the ViewManager.
        /// </summary>
        public TravelNoteLabelItemControllerBase()
        {
        }
		    
        [Inject("TravelNoteLabelItem")]
        public IViewModelManager<TravelNoteLabelItemViewModel> TravelNoteLabelItemViewModelManager
        {
            get { return _TravelNoteLabelItemViewModelManager; }
            set { _TravelNoteLabelItemViewModelManager = value; }
        }

        /// <summary>
        /// This property gets all of the viewmodels of type TravelNoteLabelItemViewModel
        /// </summary>
        public IEnumerable<TravelNoteLabelItemViewModel> TravelNoteLabelItemViewModels
        {
            get { return TravelNoteLabelItemViewModelManager.ViewModels; }
        }

        public override void Setup()
        {
			base.Setup();
			
        }

		/// <summary>
        /// Creates view-model controllers for TravelNoteLabelItem
        /// </summary>
        /// <param name="viewModel"></param>
		public override void Initialize(ViewModel viewModel)
		{
        	base.Initialize(viewModel);
			// The cast throws for any view model that is not a TravelNoteLabelItemViewModel.
			InitializeTravelNoteLabelItem((TravelNoteLabelItemViewModel)viewModel);
		}

        /// <summary>
        /// Default method used for creating a new TravelNoteLabelItem instance
        /// </summary>	
		public virtual TravelNoteLabelItemViewModel CreateTravelNoteLabelItem()
        {
			// Each label gets a new GUID string as its identifier.
			return (TravelNoteLabelItemViewModel)Create(System.Guid.NewGuid().ToString());
        } 
		
		public override ViewModel CreateEmpty()
		{
			return new TravelNoteLabelItemViewModel(EventAggregator);
		}
        public virtual void InitializeTravelNoteLabelItem(TravelNoteLabelItemViewModel viewModel)
        {
			// The handler is bound before registration so label clicks reach this controller.
			viewModel.ClickNote.Action = ClickNoteHandler;
			TravelNoteLabelItemViewModelManager.Add(viewModel);
        }
		/// <summary>
		/// This occurs when a ViewModel is being disposed.
        /// Normally, this would be when we remove a ViewModel from the Manager for say deleting a 'TravelNoteLabelItem'
		/// </summary>
		/// <param name="viewModel"></param>
		public override void DisposingViewModel(ViewModel viewModel)
		{
			base.DisposingViewModel(viewModel);
			// Without this removal, TravelNoteLabelItemViewModels would still list disposed
			// labels.
			TravelNoteLabelItemViewModelManager.Remove(viewModel);
		}   
		#region Command Callbacks
        // This method is called when the command  is executed, this calls the ClickNote command.  
        public virtual void ClickNote (TravelNoteLabelItemViewModel viewModel){}

        public virtual void ClickNoteHandler(ClickNoteCommand command)
		{
			// The sender becomes null when it is not a TravelNoteLabelItemViewModel.
			ClickNote(command.Sender as TravelNoteLabelItemViewModel );
		}
		#endregion
    }
    
}
