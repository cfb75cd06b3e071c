/*
 * Registers view model managers and controllers for four place-detail and comment screens during
 * Load. Each controller comes from a property that returns an injected or assigned instance, or
 * lazily creates one through Container.CreateInstance and caches it in its backing field. Load
 * reads those properties, so the object it registers is the same one the property later returns,
 * and each view model manager is registered just before its matching controller.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class MapControlLoaderBase : SystemLoader
    {

        private PublicPlaceDetailInfoController _PublicPlaceDetailInfoController;
        private PlaceCommentsInfoController _PlaceCommentsInfoController;
        private PlaceDetailInfoController _PlaceDetailInfoController;
        private PlaceCommentsItemController _PlaceCommentsItemController;
                /// <summary>
                /// An injected or assigned value takes precedence; the getter creates an instance
                /// only while the field is null and caches it, so repeated reads return one object.
                /// </summary>
                [Inject]
        public virtual PublicPlaceDetailInfoController PublicPlaceDetailInfoController
        {
            get
                {
                    // Creation happens once per null field; assigning null through the setter
                    // makes the next read create a new instance.
                    if (_PublicPlaceDetailInfoController == null)
                    {
                        _PublicPlaceDetailInfoController = Container.CreateInstance(typeof (PublicPlaceDetailInfoController)) as PublicPlaceDetailInfoController;
                    }

                    return _PublicPlaceDetailInfoController;
                }
            set
                {

                    _PublicPlaceDetailInfoController = value;
                            
                }
        }
                
        [Inject]
        public virtual PlaceCommentsInfoController PlaceCommentsInfoController
        {
            get
                {
                    if (_PlaceCommentsInfoController == null)
                    {
                        _PlaceCommentsInfoController = Container.CreateInstance(typeof (PlaceCommentsInfoController)) as PlaceCommentsInfoController;
                    }

                    return _PlaceCommentsInfoController;
                }
            set
                {

                    _PlaceCommentsInfoController = value;
                            
                }
        }
                
        [Inject]
        public virtual PlaceDetailInfoController PlaceDetailInfoController
        {
            get
                {
                    if (_PlaceDetailInfoController == null)
                    {
                        _PlaceDetailInfoController = Container.CreateInstance(typeof (PlaceDetailInfoController)) as PlaceDetailInfoController;
                    }

                    return _PlaceDetailInfoController;
                }
            set
                {

                    _PlaceDetailInfoController = value;
                            
                }
        }
                
        [Inject]
        public virtual PlaceCommentsItemController PlaceCommentsItemController
        {
            get
                {
                    if (_PlaceCommentsItemController == null)
                    {
                        _PlaceCommentsItemController = Container.CreateInstance(typeof (PlaceCommentsItemController)) as PlaceCommentsItemController;
                    }

                    return _PlaceCommentsItemController;
                }
            set
                {

                    _PlaceCommentsItemController = value;
                            
                }
        }
        
        /// <summary>
        /// Reading each property here triggers creation when nothing was injected, so every
        /// registered controller exists once Load finishes.
        /// </summary>
        public override void Load()
        {
    Container.RegisterViewModelManager<PublicPlaceDetailInfoViewModel>(new ViewModelManager<PublicPlaceDetailInfoViewModel>());
        // Several statements share one line; the order is still manager then controller for each
        // screen.
        Container.RegisterController<PublicPlaceDetailInfoController>(PublicPlaceDetailInfoController);Container.RegisterViewModelManager<PlaceCommentsInfoViewModel>(new ViewModelManager<PlaceCommentsInfoViewModel>());
        Container.RegisterController<PlaceCommentsInfoController>(PlaceCommentsInfoController);Container.RegisterViewModelManager<PlaceDetailInfoViewModel>(new ViewModelManager<PlaceDetailInfoViewModel>());
        Container.RegisterController<PlaceDetailInfoController>(PlaceDetailInfoController);Container.RegisterViewModelManager<PlaceCommentsItemViewModel>(new ViewModelManager<PlaceCommentsItemViewModel>());
        Container.RegisterController<PlaceCommentsItemController>(PlaceCommentsItemController);        }
    }
}
