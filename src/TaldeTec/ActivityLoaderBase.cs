/*
 * Registers the view model managers and controllers for common tasks, activities and activity
 * common tasks. Each controller property is marked for injection and creates its instance from the
 * container on first read if nothing was injected. Load reads each property, so it hands
 * registration either the injected controller or one it has just created.
 */
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UniRx;

namespace TaldeTec
{
    public class ActivityLoaderBase : SystemLoader
    {
        
        private CommonTaskController _CommonTaskController;
        [Inject]
        public virtual CommonTaskController CommonTaskController
        {
            get
            {
                // The null check makes creation happen only once. A value set through injection or
                // the setter is returned as is and never replaced.
                if (_CommonTaskController == null)
                {
                    _CommonTaskController = Container.CreateInstance(typeof(CommonTaskController)) as CommonTaskController;
                }
                return _CommonTaskController;
            }
            set { _CommonTaskController = value; }
        }
        
        private ActivityController _ActivityController;
        [Inject]
        public virtual ActivityController ActivityController
        {
            get
            {
                if (_ActivityController == null)
                {
                    _ActivityController = Container.CreateInstance(typeof(ActivityController)) as ActivityController;
                }
                return _ActivityController;
            }
            set { _ActivityController = value; }
        }
        
        private ActivityCommonTaskController _ActivityCommonTaskController;
        [Inject]
        public virtual ActivityCommonTaskController ActivityCommonTaskController
        {
            get
            {
                if (_ActivityCommonTaskController == null)
                {
                    _ActivityCommonTaskController = Container.CreateInstance(typeof(ActivityCommonTaskController)) as ActivityCommonTaskController;
                }
                return _ActivityCommonTaskController;
            }
            set { _ActivityCommonTaskController = value; }
        }

        public override void Load()
        {
            // Each view model manager is registered just before its controller, pairing the three
            // view model types with their controllers.
            Container.RegisterViewModelManager<CommonTaskViewModel>(new ViewModelManager<CommonTaskViewModel>());
            Container.RegisterController<CommonTaskController>(CommonTaskController);
            Container.RegisterViewModelManager<ActivityViewModel>(new ViewModelManager<ActivityViewModel>());
            Container.RegisterController<ActivityController>(ActivityController);
            Container.RegisterViewModelManager<ActivityCommonTaskViewModel>(new ViewModelManager<ActivityCommonTaskViewModel>());
            Container.RegisterController<ActivityCommonTaskController>(ActivityCommonTaskController);
        }
    }
}
