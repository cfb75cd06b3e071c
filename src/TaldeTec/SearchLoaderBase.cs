/*
 * Registers the Search module with the container: a view model manager for SearchViewModel and a
 * single SearchController.
 */
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;

namespace TaldeTec
{
    public class SearchLoaderBase : SystemLoader {
        
        private SearchController _SearchController;
        
        [Inject]
        public virtual SearchController SearchController {
            // Created lazily through the container on first read unless injection already set it,
            // so Load registers the same instance that later reads return.
            get {
                if ((_SearchController == null)) {
                    _SearchController = (Container.CreateInstance(typeof(SearchController), null) as SearchController);
                }
                return _SearchController;
            }
            set {
                _SearchController = value;
            }
        }
        
        public override void Load() {
            Container.RegisterViewModelManager<SearchViewModel>(new ViewModelManager<SearchViewModel>());
            Container.RegisterController<SearchController>(SearchController);
        }
    }
}
