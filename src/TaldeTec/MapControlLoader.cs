/*
 * Runs the base loader's registrations first, then registers MapInfoService, PlaceService, a
 * ClickPlace view model manager and controller, and finally PublicPlaceService in the container.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class MapControlLoader : MapControlLoaderBase
    {
        public override void Load()
        {
            base.Load();

            Container.RegisterService(new MapInfoService());
            Container.RegisterService(new PlaceService());
            uFrame.MVVM.MVVMKernelExtensions.RegisterViewModelManager<ClickPlaceViewModel>(Container, new uFrame.MVVM.ViewModels.ViewModelManager<ClickPlaceViewModel>());
            // The controller is built by the container, so its injected members are filled before
            // it is registered.
            uFrame.MVVM.MVVMKernelExtensions.RegisterController<ClickPlaceController>(Container, Container.CreateInstance(typeof(ClickPlaceController)) as ClickPlaceController);
    Container.RegisterService(new PublicPlaceService());        }
    }
}
