/*
 * Wires one group of screens into the kernel's container. ScenicAreaLoaderBase holds twenty
 * controllers. Each is created lazily through Container.CreateInstance unless injection has
 * already set it. Its Load registers twenty pairs: a fresh ViewModelManager for a view model type,
 * then the controller for that type. ScenicAreaLoader extends Load by running the base
 * registrations first and then registering a new ScenicAreaService. Because Load reads every
 * controller property, calling it is what makes any controller that was not already supplied get
 * built.
 */
using TaldeTec;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
namespace TaldeTec
{
    /// <summary>
    /// Concrete loader that adds one service registration on top of the base class's controller and
    /// manager registrations.
    /// </summary>
    public class ScenicAreaLoader : ScenicAreaLoaderBase
    {
        
        public ScenicAreaLoader()
        {
        }
        
        /// <summary>
        /// Base registrations run first, so every manager and controller is in the container before
        /// the service is registered. Swapping these two lines would register the service before
        /// them.
        /// </summary>
        public override void Load()
        {
            base.Load();
            // A new ScenicAreaService instance is built and registered on each call to Load.
            Container.RegisterService(new ScenicAreaService());
        }
    }
    /// <summary>
    /// Keeps one backing field and one injectable, lazily created property per controller, and
    /// pairs each controller with a view model manager in Load. Container is inherited from
    /// SystemLoader and must be set before any property getter or Load runs, because both call into
    /// it.
    /// </summary>
    public class ScenicAreaLoaderBase : uFrame.Kernel.SystemLoader
    {
        
        /// <summary>
        /// Backing field for BoatTicketItemController. It stays null until injection sets it or the
        /// getter first creates it, and the getter treats null as not yet created.
        /// </summary>
        private BoatTicketItemController _BoatTicketItemController;
        
        /// <summary>
        /// Backing field for AllStoreFoodGuiController, filled by injection or on its first read.
        /// </summary>
        private AllStoreFoodGuiController _AllStoreFoodGuiController;
        
        /// <summary>
        /// Holds the BoatTicketController instance once it is injected or lazily created.
        /// </summary>
        private BoatTicketController _BoatTicketController;
        
        /// <summary>
        /// Backing field for ScenicAreaGuiController; null means the next read creates one.
        /// </summary>
        private ScenicAreaGuiController _ScenicAreaGuiController;
        
        /// <summary>
        /// Holds AllTravelNoteGuiController after injection or first access.
        /// </summary>
        private AllTravelNoteGuiController _AllTravelNoteGuiController;
        
        /// <summary>
        /// Backing field for ScenicAtlasGuiController, null until set or first read.
        /// </summary>
        private ScenicAtlasGuiController _ScenicAtlasGuiController;
        
        /// <summary>
        /// Holds StoreFoodItemController once it is assigned or created.
        /// </summary>
        private StoreFoodItemController _StoreFoodItemController;
        
        /// <summary>
        /// Backing field for TravelNoteItemController, filled lazily if not injected.
        /// </summary>
        private TravelNoteItemController _TravelNoteItemController;
        
        /// <summary>
        /// Holds BoatTicketQueryKeyController; null triggers creation on the next get.
        /// </summary>
        private BoatTicketQueryKeyController _BoatTicketQueryKeyController;
        
        /// <summary>
        /// Backing field for StoreFoodGuiController, set by injection or the getter.
        /// </summary>
        private StoreFoodGuiController _StoreFoodGuiController;
        
        /// <summary>
        /// Holds HotelGuiController after injection or first read.
        /// </summary>
        private HotelGuiController _HotelGuiController;
        
        /// <summary>
        /// Backing field for AtlasDetailGuiController; the getter fills it when null.
        /// </summary>
        private AtlasDetailGuiController _AtlasDetailGuiController;
        
        /// <summary>
        /// Holds TravelHotelLabelItemController once supplied or created.
        /// </summary>
        private TravelHotelLabelItemController _TravelHotelLabelItemController;
        
        /// <summary>
        /// Backing field for ScenicSpotGuiController, created on demand.
        /// </summary>
        private ScenicSpotGuiController _ScenicSpotGuiController;
        
        /// <summary>
        /// Holds TravelNoteGuiController after injection or first access.
        /// </summary>
        private TravelNoteGuiController _TravelNoteGuiController;
        
        /// <summary>
        /// Backing field for ScenicInformationGuiController; null until set or read.
        /// </summary>
        private ScenicInformationGuiController _ScenicInformationGuiController;
        
        /// <summary>
        /// Holds TravelNoteLabelItemController once it is injected or lazily built.
        /// </summary>
        private TravelNoteLabelItemController _TravelNoteLabelItemController;
        
        /// <summary>
        /// Backing field for ScenicSpotPlaceController, filled on first need.
        /// </summary>
        private ScenicSpotPlaceController _ScenicSpotPlaceController;
        
        /// <summary>
        /// Holds AtlasItemController after injection or first read.
        /// </summary>
        private AtlasItemController _AtlasItemController;
        
        /// <summary>
        /// Backing field for AllTravelHotelGuiController; the getter creates one when null.
        /// </summary>
        private AllTravelHotelGuiController _AllTravelHotelGuiController;
        
        public ScenicAreaLoaderBase()
        {
        }
        
        /// <summary>
        /// Marked for container injection. If injection assigns an instance through the setter, the
        /// getter returns it as is. Otherwise the first read builds one with
        /// Container.CreateInstance, and later reads return that same object. The other nineteen
        /// controller properties follow this pattern.
        /// </summary>
        [uFrame.IOC.Inject()]
        public virtual TaldeTec.BoatTicketItemController BoatTicketItemController
        {
            get
            {
                // Null is the only signal for creation, so assigning null through the setter makes
                // the next read build a new controller.
                if ((this._BoatTicketItemController == null))
                {
                    // Trace: first read with the field null creates and stores instance A; a
                    // second read finds A and returns it without touching the container.
                    this._BoatTicketItemController = ((TaldeTec.BoatTicketItemController)(Container.CreateInstance(typeof(TaldeTec.BoatTicketItemController))));
                }
                return this._BoatTicketItemController;
            }
            // Used by injection or by any caller; whatever is assigned here is what Load later
            // registers.
            set
            {
                this._BoatTicketItemController = value;
            }
        }
        
        /// <summary>
        /// Injectable; created through the container on first read if nothing was assigned.
        /// </summary>
        [uFrame.IOC.Inject()]
        public virtual TaldeTec.AllStoreFoodGuiController AllStoreFoodGuiController
        {
            get
            {
                if ((this._AllStoreFoodGuiController == null))
                {
                    this._AllStoreFoodGuiController = ((TaldeTec.AllStoreFoodGuiController)(Container.CreateInstance(typeof(TaldeTec.AllStoreFoodGuiController))));
                }
                return this._AllStoreFoodGuiController;
            }
            set
            {
                this._AllStoreFoodGuiController = value;
            }
        }
        
        /// <summary>
        /// Same lazy rule: the injected value wins, otherwise one instance is made on first get and
        /// kept.
        /// </summary>
        [uFrame.IOC.Inject()]
        public virtual TaldeTec.BoatTicketController BoatTicketController
        {
            get
            {
                if ((this._BoatTicketController == null))
                {
                    this._BoatTicketController = ((TaldeTec.BoatTicketController)(Container.CreateInstance(typeof(TaldeTec.BoatTicketController))));
                }
                return this._BoatTicketController;
            }
            set
            {
                this._BoatTicketController = value;
            }
        }
        
        /// <summary>
        /// Injectable property; reading it while the field is null builds and caches a controller.
        /// </summary>
        [uFrame.IOC.Inject()]
        public virtual TaldeTec.ScenicAreaGuiController ScenicAreaGuiController
        {
            get
            {
                if ((this._ScenicAreaGuiController == null))
                {
                    this._ScenicAreaGuiController = ((TaldeTec.ScenicAreaGuiController)(Container.CreateInstance(typeof(TaldeTec.ScenicAreaGuiController))));
                }
                return this._ScenicAreaGuiController;
            }
            set
            {
                this._ScenicAreaGuiController = value;
            }
        }
        
        /// <summary>
        /// Returns the injected instance, or creates one once and then returns that one.
        /// </summary>
        [uFrame.IOC.Inject()]
        public virtual TaldeTec.AllTravelNoteGuiController AllTravelNoteGuiController
        {
            get
            {
                if ((this._AllTravelNoteGuiController == null))
                {
                    this._AllTravelNoteGuiController = ((TaldeTec.AllTravelNoteGuiController)(Container.CreateInstance(typeof(TaldeTec.AllTravelNoteGuiController))));
                }
                return this._AllTravelNoteGuiController;
            }
            set
            {
                this._AllTravelNoteGuiController = value;
            }
        }
        
        /// <summary>
        /// Lazy and injectable; the cached instance is reused by every later read.
        /// </summary>
        [uFrame.IOC.Inject()]
        public virtual TaldeTec.ScenicAtlasGuiController ScenicAtlasGuiController
        {
            get
            {
                if ((this._ScenicAtlasGuiController == null))
                {
                    this._ScenicAtlasGuiController = ((TaldeTec.ScenicAtlasGuiController)(Container.CreateInstance(typeof(TaldeTec.ScenicAtlasGuiController))));
                }
                return this._ScenicAtlasGuiController;
            }
            set
            {
                this._ScenicAtlasGuiController = value;
            }
        }
        
        /// <summary>
        /// Injectable; the first get with an empty field asks the container for a new instance.
        /// </summary>
        [uFrame.IOC.Inject()]
        public virtual TaldeTec.StoreFoodItemController StoreFoodItemController
        {
            get
            {
                if ((this._StoreFoodItemController == null))
                {
                    this._StoreFoodItemController = ((TaldeTec.StoreFoodItemController)(Container.CreateInstance(typeof(TaldeTec.StoreFoodItemController))));
                }
                return this._StoreFoodItemController;
            }
            set
            {
                this._StoreFoodItemController = value;
            }
        }
        
        /// <summary>
        /// Same pattern: set by injection or built once on first read.
        /// </summary>
        [uFrame.IOC.Inject()]
        public virtual TaldeTec.TravelNoteItemController TravelNoteItemController
        {
            get
            {
                if ((this._TravelNoteItemController == null))
                {
                    this._TravelNoteItemController = ((TaldeTec.TravelNoteItemController)(Container.CreateInstance(typeof(TaldeTec.TravelNoteItemController))));
                }
                return this._TravelNoteItemController;
            }
            set
            {
                this._TravelNoteItemController = value;
            }
        }
        
        /// <summary>
        /// Lazily created unless injected; the result is stored in the backing field.
        /// </summary>
        [uFrame.IOC.Inject()]
        public virtual TaldeTec.BoatTicketQueryKeyController BoatTicketQueryKeyController
        {
            get
            {
                if ((this._BoatTicketQueryKeyController == null))
                {
                    this._BoatTicketQueryKeyController = ((TaldeTec.BoatTicketQueryKeyController)(Container.CreateInstance(typeof(TaldeTec.BoatTicketQueryKeyController))));
                }
                return this._BoatTicketQueryKeyController;
            }
            set
            {
                this._BoatTicketQueryKeyController = value;
            }
        }
        
        /// <summary>
        /// Injectable; creation happens at most once while the field stays non-null.
        /// </summary>
        [uFrame.IOC.Inject()]
        public virtual TaldeTec.StoreFoodGuiController StoreFoodGuiController
        {
            get
            {
                if ((this._StoreFoodGuiController == null))
                {
                    this._StoreFoodGuiController = ((TaldeTec.StoreFoodGuiController)(Container.CreateInstance(typeof(TaldeTec.StoreFoodGuiController))));
                }
                return this._StoreFoodGuiController;
            }
            set
            {
                this._StoreFoodGuiController = value;
            }
        }
        
        /// <summary>
        /// Returns the cached or injected instance, creating one only when the field is null.
        /// </summary>
        [uFrame.IOC.Inject()]
        public virtual TaldeTec.HotelGuiController HotelGuiController
        {
            get
            {
                if ((this._HotelGuiController == null))
                {
                    this._HotelGuiController = ((TaldeTec.HotelGuiController)(Container.CreateInstance(typeof(TaldeTec.HotelGuiController))));
                }
                return this._HotelGuiController;
            }
            set
            {
                this._HotelGuiController = value;
            }
        }
        
        /// <summary>
        /// Injectable; the first read without a value builds and stores one.
        /// </summary>
        [uFrame.IOC.Inject()]
        public virtual TaldeTec.AtlasDetailGuiController AtlasDetailGuiController
        {
            get
            {
                if ((this._AtlasDetailGuiController == null))
                {
                    this._AtlasDetailGuiController = ((TaldeTec.AtlasDetailGuiController)(Container.CreateInstance(typeof(TaldeTec.AtlasDetailGuiController))));
                }
                return this._AtlasDetailGuiController;
            }
            set
            {
                this._AtlasDetailGuiController = value;
            }
        }
        
        /// <summary>
        /// Created once on demand unless injection has filled it first.
        /// </summary>
        [uFrame.IOC.Inject()]
        public virtual TaldeTec.TravelHotelLabelItemController TravelHotelLabelItemController
        {
            get
            {
                if ((this._TravelHotelLabelItemController == null))
                {
                    this._TravelHotelLabelItemController = ((TaldeTec.TravelHotelLabelItemController)(Container.CreateInstance(typeof(TaldeTec.TravelHotelLabelItemController))));
                }
                return this._TravelHotelLabelItemController;
            }
            set
            {
                this._TravelHotelLabelItemController = value;
            }
        }
        
        /// <summary>
        /// Lazy, injectable property; repeated reads return the same object.
        /// </summary>
        [uFrame.IOC.Inject()]
        public virtual TaldeTec.ScenicSpotGuiController ScenicSpotGuiController
        {
            get
            {
                if ((this._ScenicSpotGuiController == null))
                {
                    this._ScenicSpotGuiController = ((TaldeTec.ScenicSpotGuiController)(Container.CreateInstance(typeof(TaldeTec.ScenicSpotGuiController))));
                }
                return this._ScenicSpotGuiController;
            }
            set
            {
                this._ScenicSpotGuiController = value;
            }
        }
        
        /// <summary>
        /// Builds its controller through the container only when the field is still null.
        /// </summary>
        [uFrame.IOC.Inject()]
        public virtual TaldeTec.TravelNoteGuiController TravelNoteGuiController
        {
            get
            {
                if ((this._TravelNoteGuiController == null))
                {
                    this._TravelNoteGuiController = ((TaldeTec.TravelNoteGuiController)(Container.CreateInstance(typeof(TaldeTec.TravelNoteGuiController))));
                }
                return this._TravelNoteGuiController;
            }
            set
            {
                this._TravelNoteGuiController = value;
            }
        }
        
        /// <summary>
        /// Injected or lazily created; later reads reuse the stored instance.
        /// </summary>
        [uFrame.IOC.Inject()]
        public virtual TaldeTec.ScenicInformationGuiController ScenicInformationGuiController
        {
            get
            {
                if ((this._ScenicInformationGuiController == null))
                {
                    this._ScenicInformationGuiController = ((TaldeTec.ScenicInformationGuiController)(Container.CreateInstance(typeof(TaldeTec.ScenicInformationGuiController))));
                }
                return this._ScenicInformationGuiController;
            }
            set
            {
                this._ScenicInformationGuiController = value;
            }
        }
        
        /// <summary>
        /// Same rule as the others: the injected value first, otherwise one is created on first
        /// get.
        /// </summary>
        [uFrame.IOC.Inject()]
        public virtual TaldeTec.TravelNoteLabelItemController TravelNoteLabelItemController
        {
            get
            {
                if ((this._TravelNoteLabelItemController == null))
                {
                    this._TravelNoteLabelItemController = ((TaldeTec.TravelNoteLabelItemController)(Container.CreateInstance(typeof(TaldeTec.TravelNoteLabelItemController))));
                }
                return this._TravelNoteLabelItemController;
            }
            set
            {
                this._TravelNoteLabelItemController = value;
            }
        }
        
        /// <summary>
        /// Injectable; the container creates an instance on first read if none was set.
        /// </summary>
        [uFrame.IOC.Inject()]
        public virtual TaldeTec.ScenicSpotPlaceController ScenicSpotPlaceController
        {
            get
            {
                if ((this._ScenicSpotPlaceController == null))
                {
                    this._ScenicSpotPlaceController = ((TaldeTec.ScenicSpotPlaceController)(Container.CreateInstance(typeof(TaldeTec.ScenicSpotPlaceController))));
                }
                return this._ScenicSpotPlaceController;
            }
            set
            {
                this._ScenicSpotPlaceController = value;
            }
        }
        
        /// <summary>
        /// Lazily built once; the setter can replace it before Load registers it.
        /// </summary>
        [uFrame.IOC.Inject()]
        public virtual TaldeTec.AtlasItemController AtlasItemController
        {
            get
            {
                if ((this._AtlasItemController == null))
                {
                    this._AtlasItemController = ((TaldeTec.AtlasItemController)(Container.CreateInstance(typeof(TaldeTec.AtlasItemController))));
                }
                return this._AtlasItemController;
            }
            set
            {
                this._AtlasItemController = value;
            }
        }
        
        /// <summary>
        /// Last of the twenty; the injected value wins, otherwise one instance is made on first
        /// read.
        /// </summary>
        [uFrame.IOC.Inject()]
        public virtual TaldeTec.AllTravelHotelGuiController AllTravelHotelGuiController
        {
            get
            {
                if ((this._AllTravelHotelGuiController == null))
                {
                    this._AllTravelHotelGuiController = ((TaldeTec.AllTravelHotelGuiController)(Container.CreateInstance(typeof(TaldeTec.AllTravelHotelGuiController))));
                }
                return this._AllTravelHotelGuiController;
            }
            set
            {
                this._AllTravelHotelGuiController = value;
            }
        }
        
        /// <summary>
        /// Registers twenty pairs in a fixed order. For each pair, a new ViewModelManager for a
        /// view model type is registered first, then the controller for that type. Reading each
        /// controller property here runs its lazy getter, so a controller not supplied by injection
        /// is created at this point. If injection already ran, the injected instance is the one
        /// registered.
        /// </summary>
        public override void Load()
        {
            // Each manager is a fresh object, so no two view model types share a manager.
            MVVMKernelExtensions.RegisterViewModelManager<BoatTicketItemViewModel>(Container, new ViewModelManager<BoatTicketItemViewModel>());
            // The property is passed rather than the field, so the getter's null check and
            // creation run before registration.
            MVVMKernelExtensions.RegisterController<BoatTicketItemController>(Container, this.BoatTicketItemController);
            MVVMKernelExtensions.RegisterViewModelManager<AllStoreFoodGuiViewModel>(Container, new ViewModelManager<AllStoreFoodGuiViewModel>());
            MVVMKernelExtensions.RegisterController<AllStoreFoodGuiController>(Container, this.AllStoreFoodGuiController);
            MVVMKernelExtensions.RegisterViewModelManager<BoatTicketViewModel>(Container, new ViewModelManager<BoatTicketViewModel>());
            MVVMKernelExtensions.RegisterController<BoatTicketController>(Container, this.BoatTicketController);
            MVVMKernelExtensions.RegisterViewModelManager<ScenicAreaGuiViewModel>(Container, new ViewModelManager<ScenicAreaGuiViewModel>());
            MVVMKernelExtensions.RegisterController<ScenicAreaGuiController>(Container, this.ScenicAreaGuiController);
            MVVMKernelExtensions.RegisterViewModelManager<AllTravelNoteGuiViewModel>(Container, new ViewModelManager<AllTravelNoteGuiViewModel>());
            MVVMKernelExtensions.RegisterController<AllTravelNoteGuiController>(Container, this.AllTravelNoteGuiController);
            MVVMKernelExtensions.RegisterViewModelManager<ScenicAtlasGuiViewModel>(Container, new ViewModelManager<ScenicAtlasGuiViewModel>());
            MVVMKernelExtensions.RegisterController<ScenicAtlasGuiController>(Container, this.ScenicAtlasGuiController);
            MVVMKernelExtensions.RegisterViewModelManager<StoreFoodItemViewModel>(Container, new ViewModelManager<StoreFoodItemViewModel>());
            MVVMKernelExtensions.RegisterController<StoreFoodItemController>(Container, this.StoreFoodItemController);
            MVVMKernelExtensions.RegisterViewModelManager<TravelNoteItemViewModel>(Container, new ViewModelManager<TravelNoteItemViewModel>());
            MVVMKernelExtensions.RegisterController<TravelNoteItemController>(Container, this.TravelNoteItemController);
            MVVMKernelExtensions.RegisterViewModelManager<BoatTicketQueryKeyViewModel>(Container, new ViewModelManager<BoatTicketQueryKeyViewModel>());
            MVVMKernelExtensions.RegisterController<BoatTicketQueryKeyController>(Container, this.BoatTicketQueryKeyController);
            MVVMKernelExtensions.RegisterViewModelManager<StoreFoodGuiViewModel>(Container, new ViewModelManager<StoreFoodGuiViewModel>());
            MVVMKernelExtensions.RegisterController<StoreFoodGuiController>(Container, this.StoreFoodGuiController);
            MVVMKernelExtensions.RegisterViewModelManager<HotelGuiViewModel>(Container, new ViewModelManager<HotelGuiViewModel>());
            MVVMKernelExtensions.RegisterController<HotelGuiController>(Container, this.HotelGuiController);
            MVVMKernelExtensions.RegisterViewModelManager<AtlasDetailGuiViewModel>(Container, new ViewModelManager<AtlasDetailGuiViewModel>());
            MVVMKernelExtensions.RegisterController<AtlasDetailGuiController>(Container, this.AtlasDetailGuiController);
            MVVMKernelExtensions.RegisterViewModelManager<TravelHotelLabelItemViewModel>(Container, new ViewModelManager<TravelHotelLabelItemViewModel>());
            MVVMKernelExtensions.RegisterController<TravelHotelLabelItemController>(Container, this.TravelHotelLabelItemController);
            MVVMKernelExtensions.RegisterViewModelManager<ScenicSpotGuiViewModel>(Container, new ViewModelManager<ScenicSpotGuiViewModel>());
            MVVMKernelExtensions.RegisterController<ScenicSpotGuiController>(Container, this.ScenicSpotGuiController);
            MVVMKernelExtensions.RegisterViewModelManager<TravelNoteGuiViewModel>(Container, new ViewModelManager<TravelNoteGuiViewModel>());
            MVVMKernelExtensions.RegisterController<TravelNoteGuiController>(Container, this.TravelNoteGuiController);
            MVVMKernelExtensions.RegisterViewModelManager<ScenicInformationGuiViewModel>(Container, new ViewModelManager<ScenicInformationGuiViewModel>());
            MVVMKernelExtensions.RegisterController<ScenicInformationGuiController>(Container, this.ScenicInformationGuiController);
            MVVMKernelExtensions.RegisterViewModelManager<TravelNoteLabelItemViewModel>(Container, new ViewModelManager<TravelNoteLabelItemViewModel>());
            MVVMKernelExtensions.RegisterController<TravelNoteLabelItemController>(Container, this.TravelNoteLabelItemController);
            MVVMKernelExtensions.RegisterViewModelManager<ScenicSpotPlaceViewModel>(Container, new ViewModelManager<ScenicSpotPlaceViewModel>());
            MVVMKernelExtensions.RegisterController<ScenicSpotPlaceController>(Container, this.ScenicSpotPlaceController);
            MVVMKernelExtensions.RegisterViewModelManager<AtlasItemViewModel>(Container, new ViewModelManager<AtlasItemViewModel>());
            MVVMKernelExtensions.RegisterController<AtlasItemController>(Container, this.AtlasItemController);
            MVVMKernelExtensions.RegisterViewModelManager<AllTravelHotelGuiViewModel>(Container, new ViewModelManager<AllTravelHotelGuiViewModel>());
            // A controller added to this loader needs its own field, property and a
            // manager-plus-controller pair here.
            MVVMKernelExtensions.RegisterController<AllTravelHotelGuiController>(Container, this.AllTravelHotelGuiController);
        }
    }
}
