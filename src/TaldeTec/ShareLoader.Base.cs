/*
 * On load, registers a view-model manager for ShareMainViewModel and one ShareMainController with
 * the container.
 */
using UnityEngine;

using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;

namespace TaldeTec {
	// Code is generated all changes will be lost. 
    // This class contains all the registration required to build this system
    public class ShareLoaderBase : SystemLoader
    {
        private ShareMainController _ShareMainController;
        
        [Inject]
        public virtual ShareMainController ShareMainController
        {
            get {
                // The controller is created from the container only while the field is null, so a
                // controller injected or assigned earlier takes precedence.
                if (_ShareMainController == null) {
                    _ShareMainController = Container.CreateInstance(typeof(ShareMainController)) as ShareMainController;
                }
                return _ShareMainController;
            }
            set { _ShareMainController = value; }
        }

        public override void Load()
        {
           Container.RegisterViewModelManager<ShareMainViewModel>(new ViewModelManager<ShareMainViewModel>());
           // Reading the property here creates the controller if nothing set it before Load ran.
           Container.RegisterController(this.ShareMainController);
        }
    }
    
}
