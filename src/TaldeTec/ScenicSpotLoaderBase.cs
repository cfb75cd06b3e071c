/*
 * System loader that registers two view-model managers and their controllers with the IOC
 * container when Load runs. Each controller property is marked for injection. When nothing has
 * been injected, the property builds its controller through Container.CreateInstance on first read
 * and caches it. Because Load reads those properties, it registers either the injected instance or
 * a freshly created one.
 */
using TaldeTec;    using System;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
namespace TaldeTec
{    
    public  class ScenicSpotLoaderBase : uFrame.Kernel.SystemLoader 
    {
    
        private GeneralSituationController _GeneralSituationController;        
        private SituationItemController _SituationItemController;


        [uFrame.IOC.Inject]
        public virtual GeneralSituationController GeneralSituationController
        {
            get
            {
                // Null means the controller was neither injected nor created yet; after the first
                // read the same instance is returned.
                if (_GeneralSituationController == null)
		        {
		            _GeneralSituationController = this.Container.CreateInstance(typeof(GeneralSituationController), null) as GeneralSituationController;
		        }
                return _GeneralSituationController;
            }
            set
            {
                _GeneralSituationController = value;
            }
        }
        
        [uFrame.IOC.Inject]
        public virtual SituationItemController SituationItemController
        {
            get
            {
                if (_SituationItemController == null)
		        {
		            _SituationItemController = this.Container.CreateInstance(typeof(SituationItemController), null) as SituationItemController;
		        }
                return _SituationItemController;
            }
            set
            {
                _SituationItemController = value;
            }
        }



        public override void Load() {
            this.Container.RegisterViewModelManager<GeneralSituationViewModel>(new ViewModelManager<GeneralSituationViewModel>());
            // Reading the property here triggers lazy creation if injection left it null.
            this.Container.RegisterController<GeneralSituationController>(this.GeneralSituationController);            
            this.Container.RegisterViewModelManager<SituationItemViewModel>(new ViewModelManager<SituationItemViewModel>());
            this.Container.RegisterController<SituationItemController>(this.SituationItemController);            
        }
    }
}
