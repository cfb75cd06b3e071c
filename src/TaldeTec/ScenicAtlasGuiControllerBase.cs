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
    /// Base controller for the atlas screen; it wires the GetAtlas and Like commands to overridable
    /// methods and keeps every created view model in the injected manager.
    /// </summary>
    public class ScenicAtlasGuiControllerBase : Controller
    {
        
        private IViewModelManager<ScenicAtlasGuiViewModel> _ScenicAtlasGuiViewModelManager;

		/// <summary>
        /// The Controller constructor is required because it's required by the ViewManager.
        /// </summary>
        public ScenicAtlasGuiControllerBase()
        {
        }
		    
        [Inject("ScenicAtlasGui")]
        public IViewModelManager<ScenicAtlasGuiViewModel> ScenicAtlasGuiViewModelManager
        {
            get { return _ScenicAtlasGuiViewModelManager; }
            set { _ScenicAtlasGuiViewModelManager = value; }
        }

        /// <summary>
        /// This property gets all of the viewmodels of type ScenicAtlasGuiViewModel
        /// </summary>
        public IEnumerable<ScenicAtlasGuiViewModel> ScenicAtlasGuiViewModels
        {
            get { return ScenicAtlasGuiViewModelManager.ViewModels; }
        }

        public override void Setup()
        {
			base.Setup();
			
        }

		/// <summary>
        /// Creates view-model controllers for ScenicAtlasGui
        /// </summary>
        /// <param name="viewModel"></param>
		public override void Initialize(ViewModel viewModel)
		{
        	base.Initialize(viewModel);
			// The cast throws if this controller is handed a view model of another type, so it
			// only serves ScenicAtlasGui view models.
			InitializeScenicAtlasGui((ScenicAtlasGuiViewModel)viewModel);
		}

        /// <summary>
        /// Default method used for creating a new ScenicAtlasGui instance
        /// </summary>	
		public virtual ScenicAtlasGuiViewModel CreateScenicAtlasGui()
        {
			// A fresh GUID string is the identifier, so every call makes a distinct instance.
			return (ScenicAtlasGuiViewModel)Create(System.Guid.NewGuid().ToString());
        } 
		
		public override ViewModel CreateEmpty()
		{
			return new ScenicAtlasGuiViewModel(EventAggregator);
		}
        public virtual void InitializeScenicAtlasGui(ScenicAtlasGuiViewModel viewModel)
        {
			// Handlers must be bound before the view model is added, so any command executed later
			// reaches this controller.
			viewModel.GetAtlas.Action = GetAtlasHandler;
			viewModel.Like.Action = LikeHandler;
			ScenicAtlasGuiViewModelManager.Add(viewModel);
        }
		/// <summary>
		/// This occurs when a ViewModel is being disposed.
        /// Normally, this would be when we remove a ViewModel from the Manager for say deleting a 'ScenicAtlasGui'
		/// </summary>
		/// <param name="viewModel"></param>
		public override void DisposingViewModel(ViewModel viewModel)
		{
			base.DisposingViewModel(viewModel);
			// Removal keeps the manager's ViewModels list from holding disposed instances.
			ScenicAtlasGuiViewModelManager.Remove(viewModel);
		}   
		#region Command Callbacks
        // This method is called when the command  is executed, this calls the GetAtlas command.  
        public virtual void GetAtlas (ScenicAtlasGuiViewModel viewModel){}
        // This method is called when the command  is executed, this calls the Like command.  
        public virtual void Like (ScenicAtlasGuiViewModel viewModel){}

        public virtual void GetAtlasHandler(GetAtlasCommand command)
		{
			// The "as" cast yields null when the sender is another type, so overrides of GetAtlas
			// must accept null.
			GetAtlas(command.Sender as ScenicAtlasGuiViewModel );
		}
        public virtual void LikeHandler(LikeCommand command)
		{
			// Like gets null here too when the sender is not a ScenicAtlasGuiViewModel.
			Like(command.Sender as ScenicAtlasGuiViewModel );
		}
		#endregion
    }
    
}
