/*
 * Registers five controllers with the uFrame container, each paired with a view-model manager for
 * its matching view-model type. Each controller property creates its controller through
 * Container.CreateInstance the first time it is read, unless injection or the setter has already
 * supplied one. Load reads all five properties, so it always gets an instance to register. Because
 * the properties are virtual, a subclass that overrides one changes which instance Load registers.
 */
using UnityEngine;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.MVVM.Services;

namespace TaldeTec
{    
    public class CollectExchangeLoaderBase : SystemLoader
    {
        /// <summary>
        /// Backing fields stay null until injection, the setter or the first getter read fills
        /// them.
        /// </summary>
        private CollectItemController _CollectItemController;
        
        private CollectExchangeController _CollectExchangeController;
        
        private ExchangeItemController _ExchangeItemController;
        
        private CollectItemDetailController _CollectItemDetailController;
        
        private CollectMaterialController _CollectMaterialController;
        
        [uFrame.IOC.Inject()]
        public virtual CollectItemController CollectItemController
        {
            get
            {
                // Lazy creation: the container builds the controller only when nothing was
                // injected or assigned before this read.
                if ( _CollectItemController == null )
                    _CollectItemController = Container.CreateInstance(typeof (CollectItemController)) as CollectItemController;
                return _CollectItemController;
            }
            // Assigning null here makes the next read create a fresh controller through the
            // container.
            set
            {
                _CollectItemController = value;
            }
        }
        
        [uFrame.IOC.Inject()]
        public virtual CollectExchangeController CollectExchangeController
        {
            get
            {
                if ( _CollectExchangeController == null )
                    _CollectExchangeController = Container.CreateInstance(typeof (CollectExchangeController)) as CollectExchangeController;
                return _CollectExchangeController;
            }
            set
            {
                _CollectExchangeController = value;
            }
        }
        
        [uFrame.IOC.Inject()]
        public virtual ExchangeItemController ExchangeItemController
        {
            get
            {
                if ( _ExchangeItemController == null )
                    _ExchangeItemController = Container.CreateInstance(typeof (ExchangeItemController)) as ExchangeItemController;
                return _ExchangeItemController;
            }
            set
            {
                _ExchangeItemController = value;
            }
        }
        
        [uFrame.IOC.Inject()]
        public virtual CollectItemDetailController CollectItemDetailController
        {
            get
            {
                if ( _CollectItemDetailController == null )
                    _CollectItemDetailController = Container.CreateInstance(typeof (CollectItemDetailController)) as CollectItemDetailController;
                return _CollectItemDetailController;
            }
            set
            {
                _CollectItemDetailController = value;
            }
        }
        
        [uFrame.IOC.Inject()]
        public virtual CollectMaterialController CollectMaterialController
        {
            get
            {
                if ( _CollectMaterialController == null )
                    _CollectMaterialController = Container.CreateInstance(typeof (CollectMaterialController)) as CollectMaterialController;
                return _CollectMaterialController;
            }
            set
            {
                _CollectMaterialController = value;
            }
        }
        
        /// <summary>
        /// Each property read below may create its controller. Each view-model manager is
        /// registered just before its controller, in five matching pairs.
        /// </summary>
        public override void Load()
        {
            // A new ViewModelManager is built on every Load call rather than reused.
            Container.RegisterViewModelManager<CollectItemViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<CollectItemViewModel>());
			Container.RegisterController<CollectItemController>(CollectItemController);
            Container.RegisterViewModelManager<CollectExchangeViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<CollectExchangeViewModel>());
			Container.RegisterController<CollectExchangeController>(CollectExchangeController);
            Container.RegisterViewModelManager<ExchangeItemViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<ExchangeItemViewModel>());
			Container.RegisterController<ExchangeItemController>(ExchangeItemController);
            Container.RegisterViewModelManager<CollectItemDetailViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<CollectItemDetailViewModel>());
			Container.RegisterController<CollectItemDetailController>(CollectItemDetailController);
            Container.RegisterViewModelManager<CollectMaterialViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<CollectMaterialViewModel>());
			Container.RegisterController<CollectMaterialController>(CollectMaterialController);
        }
    }
}
