/*
 * Extends the base loader by running its registrations first. It then registers a
 * ScenicSpotService, plus a view-model manager and a container-built controller for each of
 * ServeGuiViewModel and ServeItemViewModel.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine;

namespace TaldeTec
{
    public class ScenicSpotLoader: ScenicSpotLoaderBase
    {
       
        public override void Load()
        {
            // Called first so the base's situation managers and controllers are registered before
            // these extra services.
            base.Load();
            //此处加载的是额外服务
           
            this.Container.RegisterService(new ScenicSpotService());
            Container.RegisterViewModelManager<ServeGuiViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<ServeGuiViewModel>());
            Container.RegisterController<ServeGuiController>(Container.CreateInstance(typeof(ServeGuiController)) as ServeGuiController);
            Container.RegisterViewModelManager<ServeItemViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<ServeItemViewModel>());
            Container.RegisterController<ServeItemController>(Container.CreateInstance(typeof(ServeItemController)) as ServeItemController);
        }
    }
}
