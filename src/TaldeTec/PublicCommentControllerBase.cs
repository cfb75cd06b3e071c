namespace TaldeTec
{
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;
    using System;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using uFrame.IOC;
    using uFrame.Kernel;

    /// <summary>
    /// Generated base controller: it routes the four PublicComment commands to virtual methods and
    /// keeps the manager in step with view model creation and disposal.
    /// </summary>
    public class PublicCommentControllerBase : Controller
    {
        private IViewModelManager<PublicCommentViewModel> _PublicCommentViewModelManager;
        /// <summary>
        /// The "PublicComment" name must match the registration key of the manager instance in the
        /// container, or injection supplies a different manager or none.
        /// </summary>
        [Inject("PublicComment")]
        public IViewModelManager<PublicCommentViewModel> PublicCommentViewModelManager
        {
            get
            {
                return _PublicCommentViewModelManager;
            }
            set
            {
                this._PublicCommentViewModelManager = value;
            }
        }
        
        public virtual  PublicCommentViewModel CreatePublicComment()
        {
            // A fresh GUID string is used as the identifier, so every call produces a distinct
            // instance rather than returning an existing one.
            return (PublicCommentViewModel)Create(Guid.NewGuid().ToString());
        }
        
        public IEnumerable<PublicCommentViewModel> PublicCommentViewModels
        {
            get
            {
                // This reads straight from the injected manager; it throws NullReferenceException
                // if accessed before injection has set PublicCommentViewModelManager.
                return this.PublicCommentViewModelManager.ViewModels;
            }
        }
        public override void Setup()
        {
            base.Setup();
        }
        
        /// <summary>
        /// This method will be called AFTER PublicComment has been created/recycled/deserialized.  
        /// This method can be called multiple times because a ViewModel can be recycled/deserialized.  
        /// If this method gets called and the ViewModel already exists in the system then the ViewModel that already exists will be passed in.
        /// The viewModel that gets passed in will either be created via CreatePublicComment or via CreateEmpty().
        /// CreateEmpty gets called when an empty instance is needed (e.g. Like when a deserialized ViewModel references another ViewModel).
        /// </summary>
        /// <param name="viewModel"></param>
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The direct cast throws InvalidCastException if this controller is handed any other
            // ViewModel type, rather than silently skipping wiring.
            InitializePublicComment((PublicCommentViewModel)viewModel);
        }
        
        /// <summary>
        /// Creates an empty PublicCommentViewModel.  Generally this method is used when a ViewModel is deserialized in but the object doesn't exist in our system.  We need an empty instance to deserialize into.  Once this method is called a the ViewModel will get passed into Initialize ViewModel as the same type.
        /// </summary>
        /// <returns> Empty PublicCommentViewModel instance. </returns>
        public override ViewModel CreateEmpty()
        {
            // The view model is built with this controller's EventAggregator so that it publishes
            // on the same bus as the rest of the kernel.
            return new PublicCommentViewModel(this.EventAggregator) ;
        }
        
        /// <summary>
        /// This method will be called EVERY TIME a PublicCommentViewModel is created, recycled or deserialized.  
        /// One use of this method is to add Commands/Properties to the ViewModel at runtime.
        /// </summary>
        /// <param name="viewModel">PublicCommentViewModel instance.This is the same PublicCommentViewModel instance that was returned when calling CreatePublicComment.</param>
        public virtual  void InitializePublicComment(PublicCommentViewModel viewModel)
        {
            // Handlers are assigned rather than subscribed, so running this again on a recycled or
            // deserialized instance replaces the same four handlers instead of stacking
            // duplicates.
            viewModel.SetLove.Action = this.SetLoveHandler;
            viewModel.RefreshData.Action = this.RefreshDataHandler;
            viewModel.RefreshComment.Action = this.RefreshCommentHandler;
            viewModel.AddComment.Action = this.AddCommentHandler;
            
            // Registration comes after wiring, so anything enumerating PublicCommentViewModels
            // only sees instances whose commands already reach this controller. Because Initialize
            // can run several times for one instance, whether a repeat Add creates a duplicate
            // entry depends on the manager.
            this.PublicCommentViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// This method gets called when a PublicCommentViewModel is about to be disposed, 
        /// this happens before the view is disposed. 
        /// </summary>
        /// <param name="viewModel">PublicCommentViewModel instance.</param>
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removal runs after the base disposal step; without it the manager would keep
            // returning disposed instances from PublicCommentViewModels.
            this.PublicCommentViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Definition for the RefreshData Event of the PublicComment ViewModel
        /// </summary>
        /// <param name="viewModel">PublicCommentViewModel instance.</param>
        public virtual  void RefreshData(PublicCommentViewModel viewModel)
        {
            // To Override
        }
        
        /// <summary>
        /// Definition for the RefreshComment Event of the PublicComment ViewModel
        /// </summary>
        /// <param name="viewModel">PublicCommentViewModel instance.</param>
        public virtual  void RefreshComment(PublicCommentViewModel viewModel)
        {
            // To Override
        }
        
        /// <summary>
        /// Definition for the SetLove Event of the PublicComment ViewModel
        /// </summary>
        /// <param name="command">SetLove command instance.</param>
        public virtual  void SetLoveHandler(SetLoveCommand command)
        {
            // The "as" cast yields null when the sender is not a PublicCommentViewModel, so
            // SetLove overrides must tolerate a null viewModel. The same holds for the other three
            // handlers.
            SetLove(command.Sender as PublicCommentViewModel,command.Argument);
        }
        
        /// <summary>
        /// Definition for the RefreshData Event of the PublicComment ViewModel
        /// </summary>
        /// <param name="command">RefreshData command instance.</param>
        public virtual  void RefreshDataHandler(RefreshDataCommand command)
        {
            RefreshData(command.Sender as PublicCommentViewModel);
        }
        
        /// <summary>
        /// Definition for the RefreshComment Event of the PublicComment ViewModel
        /// </summary>
        /// <param name="command">RefreshComment command instance.</param>
        public virtual  void RefreshCommentHandler(RefreshCommentCommand command)
        {
            RefreshComment(command.Sender as PublicCommentViewModel);
        }
        
        /// <summary>
        /// Definition for the AddComment Event of the PublicComment ViewModel
        /// </summary>
        /// <param name="command">AddComment command instance.</param>
        public virtual  void AddCommentHandler(AddCommentCommand command)
        {
            AddComment(command.Sender as PublicCommentViewModel,command.Argument);
        }
        
        /// <summary>
        /// Implementation for the SetLove Event of the PublicComment ViewModel.  Override this method to implement the command.
        /// </summary>
        /// <param name="viewModel">PublicCommentViewModel instance.</param>
        public virtual  void SetLove(PublicCommentViewModel viewModel, System.Int32 arg)
        {
            // To Override
        }
        
        /// <summary>
        /// Implementation for the AddComment Event of the PublicComment ViewModel.  Override this method to implement the command.
        /// </summary>
        /// <param name="viewModel">PublicCommentViewModel instance.</param>
        public virtual  void AddComment(PublicCommentViewModel viewModel, PublicCommentItemViewModel arg)
        {
            // To Override
        }
    }
}
