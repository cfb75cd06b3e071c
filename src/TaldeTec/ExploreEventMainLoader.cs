/*
 * Extends the generated loader so that the container also gets a view model manager and a
 * controller for the ExploreList, ExploreItem, ExploreInfo and ExploreFigureItem view models. Each
 * pair is registered manager first, then a controller built through Container.CreateInstance, the
 * same way the base loader builds its own controller.
 */
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using TaldeTec;

namespace TaldeTec
{
    public class ExploreEventMainLoader : ExploreEventMainLoaderBase
    {
        public override void Load()
        {
            // Runs first, so the ExploreEventMain manager and controller are registered before the
            // four extra pairs.
            base.Load();
            Container.RegisterViewModelManager<ExploreListViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<ExploreListViewModel>());
            // The as cast yields null if CreateInstance returns some other type, and that null
            // would be what gets registered.
            Container.RegisterController<ExploreListController>(Container.CreateInstance(typeof(ExploreListController)) as ExploreListController);
            Container.RegisterViewModelManager<ExploreItemViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<ExploreItemViewModel>());
            Container.RegisterController<ExploreItemController>(Container.CreateInstance(typeof(ExploreItemController)) as ExploreItemController);
            Container.RegisterViewModelManager<ExploreInfoViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<ExploreInfoViewModel>());
            Container.RegisterController<ExploreInfoController>(Container.CreateInstance(typeof(ExploreInfoController)) as ExploreInfoController);
            Container.RegisterViewModelManager<ExploreFigureItemViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<ExploreFigureItemViewModel>());
            Container.RegisterController<ExploreFigureItemController>(Container.CreateInstance(typeof(ExploreFigureItemController)) as ExploreFigureItemController);
        }

    }
}
