/*
 * Keeps a manager of comment item view models in step with their lifetime. Initialize passes each
 * view model to InitializePublicCommentItem, which adds it to the injected manager, and
 * DisposingViewModel removes it again. CreateEmpty builds a bare instance wired to the
 * controller's EventAggregator. CreatePublicCommentItem creates one under a freshly generated GUID
 * string as its identifier.
 */
namespace TaldeTec
{
    using UnityEngine;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using System;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Bindings;
    using uFrame.IOC;
    using System.Collections.Generic;


    public class PublicCommentItemControllerBase : uFrame.MVVM.Controller
    {
        
        private uFrame.MVVM.ViewModels.IViewModelManager<PublicCommentItemViewModel> _PublicCommentItemViewModelManager;
        
        public PublicCommentItemControllerBase()
        {
        }
        
        /// <summary>
        /// Filled by the container under the name "PublicCommentItem". The enumerable property and
        /// the add and remove calls below all read it, so it must be set before any view model is
        /// initialized.
        /// </summary>
        [uFrame.IOC.Inject("PublicCommentItem")]
        public uFrame.MVVM.ViewModels.IViewModelManager<PublicCommentItemViewModel> PublicCommentItemViewModelManager
        {
            get
            {
                return _PublicCommentItemViewModelManager;
            }
            set
            {
                _PublicCommentItemViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<PublicCommentItemViewModel> PublicCommentItemViewModels
        {
            get
            {
                return PublicCommentItemViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializePublicCommentItem(((PublicCommentItemViewModel)(viewModel)));
        }

        public virtual PublicCommentItemViewModel CreatePublicCommentItem()
        {
            // A new GUID per call gives each created item a distinct identifier.
            return ((PublicCommentItemViewModel)(Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new PublicCommentItemViewModel(EventAggregator);
        }
        
        public virtual void InitializePublicCommentItem(PublicCommentItemViewModel viewModel)
        {
            PublicCommentItemViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removal follows the base disposal, so the manager no longer lists the disposed item.
            PublicCommentItemViewModelManager.Remove(viewModel);
        }
    }
}
