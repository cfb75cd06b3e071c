/*
 * Registers the theme screens' controllers and view model managers with the container. Each
 * controller property is built lazily: if nothing has been injected or assigned, its getter
 * creates one through Container.CreateInstance and caches it. Load pairs each view model type with
 * a new ViewModelManager and registers the matching controller. It reads each property, so any
 * missing controller is created at that point.
 */
using uFrame.MVVM;

namespace TaldeTec {
    
    
    public class ThemeLoaderBase : uFrame.Kernel.SystemLoader {
        
        /// <summary>
        /// These backing fields stay null until injection, a setter or the first getter call fills
        /// them.
        /// </summary>
        private ThemeGuiController _ThemeGuiController;
        
        private PlaceThemeItemController _PlaceThemeItemController;
        
        private ThemeAtlasItemController _ThemeAtlasItemController;
        
        private AllPlaceThemeGuiController _AllPlaceThemeGuiController;
        
        private ThemeAtlasGuiController _ThemeAtlasGuiController;
        
        public ThemeLoaderBase() {
        }
        
        /// <summary>
        /// If injection supplies a controller, that instance is kept. Otherwise the getter creates
        /// and caches one on first read, and later reads return the same object.
        /// </summary>
        [uFrame.IOC.Inject()]
        public virtual ThemeGuiController ThemeGuiController {
            get {
                if ((this._ThemeGuiController == null)) {
                    // The as cast yields null instead of throwing if the container returns another
                    // type.
                    this._ThemeGuiController = (this.Container.CreateInstance(typeof(ThemeGuiController), null) as ThemeGuiController);
                }
                return this._ThemeGuiController;
            }
            set {
                this._ThemeGuiController = value;
            }
        }
        
        [uFrame.IOC.Inject()]
        public virtual PlaceThemeItemController PlaceThemeItemController {
            get {
                if ((this._PlaceThemeItemController == null)) {
                    this._PlaceThemeItemController = (this.Container.CreateInstance(typeof(PlaceThemeItemController), null) as PlaceThemeItemController);
                }
                return this._PlaceThemeItemController;
            }
            set {
                this._PlaceThemeItemController = value;
            }
        }
        
        [uFrame.IOC.Inject()]
        public virtual ThemeAtlasItemController ThemeAtlasItemController {
            get {
                if ((this._ThemeAtlasItemController == null)) {
                    this._ThemeAtlasItemController = (this.Container.CreateInstance(typeof(ThemeAtlasItemController), null) as ThemeAtlasItemController);
                }
                return this._ThemeAtlasItemController;
            }
            set {
                this._ThemeAtlasItemController = value;
            }
        }
        
        [uFrame.IOC.Inject()]
        public virtual AllPlaceThemeGuiController AllPlaceThemeGuiController {
            get {
                if ((this._AllPlaceThemeGuiController == null)) {
                    this._AllPlaceThemeGuiController = (this.Container.CreateInstance(typeof(AllPlaceThemeGuiController), null) as AllPlaceThemeGuiController);
                }
                return this._AllPlaceThemeGuiController;
            }
            set {
                this._AllPlaceThemeGuiController = value;
            }
        }
        
        [uFrame.IOC.Inject()]
        public virtual ThemeAtlasGuiController ThemeAtlasGuiController {
            get {
                if ((this._ThemeAtlasGuiController == null)) {
                    this._ThemeAtlasGuiController = (this.Container.CreateInstance(typeof(ThemeAtlasGuiController), null) as ThemeAtlasGuiController);
                }
                return this._ThemeAtlasGuiController;
            }
            set {
                this._ThemeAtlasGuiController = value;
            }
        }
        
        /// <summary>
        /// Each manager is registered before the matching controller property is read, so a
        /// controller that CreateInstance builds here is built after its manager is in the
        /// container.
        /// </summary>
        public override void Load() {
            this.Container.RegisterViewModelManager<ThemeGuiViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<ThemeGuiViewModel>());
            // Reading the property rather than the field creates the controller on demand before
            // it is registered.
            this.Container.RegisterController<ThemeGuiController>(this.ThemeGuiController);
            this.Container.RegisterViewModelManager<PlaceThemeItemViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<PlaceThemeItemViewModel>());
            this.Container.RegisterController<PlaceThemeItemController>(this.PlaceThemeItemController);
            this.Container.RegisterViewModelManager<ThemeAtlasItemViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<ThemeAtlasItemViewModel>());
            this.Container.RegisterController<ThemeAtlasItemController>(this.ThemeAtlasItemController);
            this.Container.RegisterViewModelManager<AllPlaceThemeGuiViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<AllPlaceThemeGuiViewModel>());
            this.Container.RegisterController<AllPlaceThemeGuiController>(this.AllPlaceThemeGuiController);
            this.Container.RegisterViewModelManager<ThemeAtlasGuiViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<ThemeAtlasGuiViewModel>());
            // Registration runs in five manager-then-controller pairs; a new view model type needs
            // both its manager and its controller registered.
            this.Container.RegisterController<ThemeAtlasGuiController>(this.ThemeAtlasGuiController);
        }
    }
}
