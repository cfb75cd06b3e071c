/*
 * Registers the comment feature with the dependency container. Load installs a view-model manager
 * for PublicCommentViewModel and one for PublicCommentItemViewModel, each followed by its
 * controller. The two controller properties can be injected. If nothing was injected, their
 * getters ask the container to build an instance on first read and keep it.
 */
namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using UnityEngine;
    
    
    public class CommentLoaderBase : uFrame.Kernel.SystemLoader
    {
        /// <summary>
        /// Cached controller; stays null until it is injected or the getter below creates one.
        /// </summary>
        private PublicCommentController _PublicCommentController;
        
        private PublicCommentItemController _PublicCommentItemController;
        
        public CommentLoaderBase()
        {
        }
        
        [uFrame.IOC.Inject()]
        public virtual PublicCommentController PublicCommentController
        {
            get
            {
                // Lazy creation: reading the property in Load makes sure a controller exists even
                // when injection never set it.
                if ((_PublicCommentController == null))
                {
                    _PublicCommentController = (Container.CreateInstance(typeof(PublicCommentController), null) as PublicCommentController);
                }
                return _PublicCommentController;
            }
            set
            {
                _PublicCommentController = value;
            }
        }

        [uFrame.IOC.Inject()]
        public virtual PublicCommentItemController PublicCommentItemController
        {
            get
            {
                if ((_PublicCommentItemController == null))
                {
                    _PublicCommentItemController = (Container.CreateInstance(typeof(PublicCommentItemController), null) as PublicCommentItemController);
                }
                return _PublicCommentItemController;
            }
            set
            {
                _PublicCommentItemController = value;
            }
        }
        
        /// <summary>
        /// Each manager is registered before its controller, and reading the controller properties
        /// here triggers their lazy creation.
        /// </summary>
        public override void Load()
        {
            Container.RegisterViewModelManager<PublicCommentViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<PublicCommentViewModel>());
            Container.RegisterController<PublicCommentController>(this.PublicCommentController);
            Container.RegisterViewModelManager<PublicCommentItemViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<PublicCommentItemViewModel>());
            Container.RegisterController<PublicCommentItemController>(this.PublicCommentItemController);
        }

    }
}
