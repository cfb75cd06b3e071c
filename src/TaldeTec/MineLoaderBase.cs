// =====================================================
// uFrame Generated Loader Class (Do not change)
// =====================================================
namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;


    /// <summary>
    /// Holds one controller for each of ten view model types. When Load runs, each controller is
    /// registered together with a fresh view model manager for its view model.
    /// </summary>
    public class MineLoaderBase : SystemLoader
    {
        /// <summary>
        /// Every backing field starts null. It is filled either by injection through the setter or
        /// lazily by the getter on first read.
        /// </summary>
        private MineLevelController _MineLevelController;

        private MyGradeRecordGuiController _MyGradeRecordGuiController;

        private GradeTaskItemController _GradeTaskItemController;

        private UserInfoController _UserInfoController;

        private UserGradeGuiController _UserGradeGuiController;

        private UserSignController _UserSignController;

        private GradeTaskController _GradeTaskController;

        private PlayerSettingGuiController _PlayerSettingGuiController;

        private MyGradeGuiController _MyGradeGuiController;

        private OneGradeRecordController _OneGradeRecordController;

        /// <summary>
        /// The getter asks the container for an instance only while the field is null. An instance
        /// injected through the setter therefore wins, and every later read returns that same
        /// cached object. The null argument passes no extra constructor arguments to
        /// CreateInstance.
        /// </summary>
        [Inject]
        public virtual MineLevelController MineLevelController
        {
            get
            {
                if (_MineLevelController == null)
                {
                    _MineLevelController = Container.CreateInstance(typeof(MineLevelController), null) as MineLevelController;
                }
                return _MineLevelController;
            }
            // Assigning null clears the cache, so the next read builds a new controller.
            set
            {
                _MineLevelController = value;
            }
        }

        /// <summary>
        /// Same lazy pattern: an injected value is kept, otherwise one instance is created on first
        /// read.
        /// </summary>
        [Inject]
        public virtual MyGradeRecordGuiController MyGradeRecordGuiController
        {
            get
            {
                if (_MyGradeRecordGuiController == null)
                {
                    _MyGradeRecordGuiController = Container.CreateInstance(typeof(MyGradeRecordGuiController), null) as MyGradeRecordGuiController;
                }
                return _MyGradeRecordGuiController;
            }
            set
            {
                _MyGradeRecordGuiController = value;
            }
        }

        /// <summary>
        /// Same lazy pattern as the properties above it.
        /// </summary>
        [Inject]
        public virtual GradeTaskItemController GradeTaskItemController
        {
            get
            {
                if (_GradeTaskItemController == null)
                {
                    _GradeTaskItemController = Container.CreateInstance(typeof(GradeTaskItemController), null) as GradeTaskItemController;
                }
                return _GradeTaskItemController;
            }
            set
            {
                _GradeTaskItemController = value;
            }
        }

        /// <summary>
        /// Same lazy pattern. A null assignment forces a rebuild on the next read.
        /// </summary>
        [Inject]
        public virtual UserInfoController UserInfoController
        {
            get
            {
                if (_UserInfoController == null)
                {
                    _UserInfoController = Container.CreateInstance(typeof(UserInfoController), null) as UserInfoController;
                }
                return _UserInfoController;
            }
            set
            {
                _UserInfoController = value;
            }
        }

        /// <summary>
        /// Same lazy pattern as the properties above it.
        /// </summary>
        [Inject]
        public virtual UserGradeGuiController UserGradeGuiController
        {
            get
            {
                if (_UserGradeGuiController == null)
                {
                    _UserGradeGuiController = Container.CreateInstance(typeof(UserGradeGuiController), null) as UserGradeGuiController;
                }
                return _UserGradeGuiController;
            }
            set
            {
                _UserGradeGuiController = value;
            }
        }

        /// <summary>
        /// Same lazy pattern. The instance created here is the one Load registers.
        /// </summary>
        [Inject]
        public virtual UserSignController UserSignController
        {
            get
            {
                if (_UserSignController == null)
                {
                    _UserSignController = Container.CreateInstance(typeof(UserSignController), null) as UserSignController;
                }
                return _UserSignController;
            }
            set
            {
                _UserSignController = value;
            }
        }

        /// <summary>
        /// Same lazy pattern as the properties above it.
        /// </summary>
        [Inject]
        public virtual GradeTaskController GradeTaskController
        {
            get
            {
                if (_GradeTaskController == null)
                {
                    _GradeTaskController = Container.CreateInstance(typeof(GradeTaskController), null) as GradeTaskController;
                }
                return _GradeTaskController;
            }
            set
            {
                _GradeTaskController = value;
            }
        }

        /// <summary>
        /// Same lazy pattern. Injection before Load means no instance is created here.
        /// </summary>
        [Inject]
        public virtual PlayerSettingGuiController PlayerSettingGuiController
        {
            get
            {
                if (_PlayerSettingGuiController == null)
                {
                    _PlayerSettingGuiController = Container.CreateInstance(typeof(PlayerSettingGuiController), null) as PlayerSettingGuiController;
                }
                return _PlayerSettingGuiController;
            }
            set
            {
                _PlayerSettingGuiController = value;
            }
        }

        /// <summary>
        /// Same lazy pattern as the properties above it.
        /// </summary>
        [Inject]
        public virtual MyGradeGuiController MyGradeGuiController
        {
            get
            {
                if (_MyGradeGuiController == null)
                {
                    _MyGradeGuiController = Container.CreateInstance(typeof(MyGradeGuiController), null) as MyGradeGuiController;
                }
                return _MyGradeGuiController;
            }
            set
            {
                _MyGradeGuiController = value;
            }
        }

        /// <summary>
        /// Same lazy pattern as the properties above it.
        /// </summary>
        [Inject]
        public virtual OneGradeRecordController OneGradeRecordController
        {
            get
            {
                if (_OneGradeRecordController == null)
                {
                    _OneGradeRecordController = Container.CreateInstance(typeof(OneGradeRecordController), null) as OneGradeRecordController;
                }
                return _OneGradeRecordController;
            }
            set
            {
                _OneGradeRecordController = value;
            }
        }

        /// <summary>
        /// For each of the ten types, a new view model manager is registered before its controller.
        /// Reading each property here creates that controller if none was injected.
        /// </summary>
        public override void Load()
        {
            Container.RegisterViewModelManager<MineLevelViewModel>(new ViewModelManager<MineLevelViewModel>());
            // The property's value is registered, so an injected controller replaces the lazily
            // built one.
            Container.RegisterController<MineLevelController>(MineLevelController);
            Container.RegisterViewModelManager<MyGradeRecordGuiViewModel>(new ViewModelManager<MyGradeRecordGuiViewModel>());
            Container.RegisterController<MyGradeRecordGuiController>(MyGradeRecordGuiController);
            Container.RegisterViewModelManager<GradeTaskItemViewModel>(new ViewModelManager<GradeTaskItemViewModel>());
            Container.RegisterController<GradeTaskItemController>(GradeTaskItemController);
            Container.RegisterViewModelManager<UserInfoViewModel>(new ViewModelManager<UserInfoViewModel>());
            Container.RegisterController<UserInfoController>(UserInfoController);
            Container.RegisterViewModelManager<UserGradeGuiViewModel>(new ViewModelManager<UserGradeGuiViewModel>());
            Container.RegisterController<UserGradeGuiController>(UserGradeGuiController);
            Container.RegisterViewModelManager<UserSignViewModel>(new ViewModelManager<UserSignViewModel>());
            Container.RegisterController<UserSignController>(UserSignController);
            Container.RegisterViewModelManager<GradeTaskViewModel>(new ViewModelManager<GradeTaskViewModel>());
            Container.RegisterController<GradeTaskController>(GradeTaskController);
            Container.RegisterViewModelManager<PlayerSettingGuiViewModel>(new ViewModelManager<PlayerSettingGuiViewModel>());
            Container.RegisterController<PlayerSettingGuiController>(PlayerSettingGuiController);
            Container.RegisterViewModelManager<MyGradeGuiViewModel>(new ViewModelManager<MyGradeGuiViewModel>());
            Container.RegisterController<MyGradeGuiController>(MyGradeGuiController);
            Container.RegisterViewModelManager<OneGradeRecordViewModel>(new ViewModelManager<OneGradeRecordViewModel>());
            // The last pair. Base Load is not called from this method.
            Container.RegisterController<OneGradeRecordController>(OneGradeRecordController);
        }
    }
}
