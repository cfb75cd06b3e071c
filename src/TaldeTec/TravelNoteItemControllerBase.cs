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
    /// Base controller for one travel note entry; it routes the ClickNote command to an overridable
    /// method and tracks view models in the injected manager.
    /// </summary>
    public class TravelNoteItemControllerBase : Controller
    {
        
        private IViewModelManager<TravelNoteItemViewModel> _TravelNoteItemViewModelManager;

		/// <summary>
        /// The Controller constructor is required because it's required by the ViewManager.
        /// </summary>
        public TravelNoteItemControllerBase()
        {
        }
		    
        [Inject("TravelNoteItem")]
        public IViewModelManager<TravelNoteItemViewModel> TravelNoteItemViewModelManager
        {
            get { return _TravelNoteItemViewModelManager; }
            set { _TravelNoteItemViewModelManager = value; }
        }

        /// <summary>
        /// This property gets all of the viewmodels of type TravelNoteItemViewModel
        /// </summary>
        public IEnumerable<TravelNoteItemViewModel> TravelNoteItemViewModels
        {
            get { return TravelNoteItemViewModelManager.ViewModels; }
        }

        public override void Setup()
        {
			base.Setup();
			
        }

		/// <summary>
        /// Creates view-model controllers for TravelNoteItem
        /// </summary>
        /// <param name="viewModel"></param>
		public override void Initialize(ViewModel viewModel)
		{
        	base.Initialize(viewModel);
			// The cast throws if the view model is not a TravelNoteItemViewModel.
			InitializeTravelNoteItem((TravelNoteItemViewModel)viewModel);
		}

        /// <summary>
        /// Default method used for creating a new TravelNoteItem instance
        /// </summary>	
		public virtual TravelNoteItemViewModel CreateTravelNoteItem()
        {
			// A new GUID string is the identifier, so every note entry is distinct.
			return (TravelNoteItemViewModel)Create(System.Guid.NewGuid().ToString());
        } 
		
		public override ViewModel CreateEmpty()
		{
			return new TravelNoteItemViewModel(EventAggregator);
		}
        public virtual void InitializeTravelNoteItem(TravelNoteItemViewModel viewModel)
        {
			// Bound before registration so a note click is handled once the entry is live.
			viewModel.ClickNote.Action = ClickNoteHandler;
			TravelNoteItemViewModelManager.Add(viewModel);
        }
		/// <summary>
		/// This occurs when a ViewModel is being disposed.
        /// Normally, this would be when we remove a ViewModel from the Manager for say deleting a 'TravelNoteItem'
		/// </summary>
		/// <param name="viewModel"></param>
		public override void DisposingViewModel(ViewModel viewModel)
		{
			base.DisposingViewModel(viewModel);
			// Keeps TravelNoteItemViewModels free of disposed entries.
			TravelNoteItemViewModelManager.Remove(viewModel);
		}   
		#region Command Callbacks
        // This method is called when the command  is executed, this calls the ClickNote command.  
        public virtual void ClickNote (TravelNoteItemViewModel viewModel){}

        public virtual void ClickNoteHandler(ClickNoteCommand command)
		{
			// ClickNote receives null when the sender is another type, and overrides must allow
			// for it.
			ClickNote(command.Sender as TravelNoteItemViewModel );
		}
		#endregion
    }
    
}
