/*
 * Registers the user center's seven view model managers and their controllers with the uFrame
 * container when the loader runs. Each controller is held in a backing field and exposed through
 * an injectable property whose getter builds it with Container.CreateInstance the first time it is
 * read, unless the container has already set it. Load reads each property in turn, so a controller
 * that was not injected is created at that moment and then registered. UserCenterLoader calls this
 * Load before adding its own services.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class UserCenterLoaderBase : SystemLoader
    {
        /// <summary>
        /// These backing fields stay null until injection assigns them through the setters or a
        /// getter creates them, and each then keeps one controller unless a setter replaces it.
        /// </summary>
        private UserSettingController _UserSettingController;
        private UserIconController _UserIconController;
        private PersonalInfoController _PersonalInfoController;
        private UserCenterGradeController _UserCenterGradeController;
        private UserCenterMainController _UserCenterMainController;
        private VersionController _VersionController;
        private UserNicknameController _UserNicknameController;

        /// <summary>
        /// The same lazy pattern repeats for all seven controllers: [Inject] lets the container
        /// assign an existing instance, and otherwise the first read creates one, so Load registers
        /// whatever the getter returns at that point.
        /// </summary>
        [Inject]
        public virtual UserSettingController UserSettingController
        {
            get
            {
                // CreateInstance is called with no constructor arguments; if it yields null or an
                // object of another type, the as cast leaves the field null and the next read
                // tries again.
                if (_UserSettingController == null)
                {
                    _UserSettingController = Container.CreateInstance(typeof(UserSettingController), null) as UserSettingController;
                }
                return _UserSettingController;
            }
            // The setter only writes the field, so a value set after Load has run does not
            // re-register a controller with the container.
            set
            {
                _UserSettingController = value;
            }
        }

        [Inject]
        public virtual UserIconController UserIconController
        {
            get
            {
                if (_UserIconController == null)
                {
                    _UserIconController = Container.CreateInstance(typeof(UserIconController), null) as UserIconController;
                }
                return _UserIconController;
            }
            set
            {
                _UserIconController = value;
            }
        }

        [Inject]
        public virtual PersonalInfoController PersonalInfoController
        {
            get
            {
                if (_PersonalInfoController == null)
                {
                    _PersonalInfoController = Container.CreateInstance(typeof(PersonalInfoController), null) as PersonalInfoController;
                }
                return _PersonalInfoController;
            }
            set
            {
                _PersonalInfoController = value;
            }
        }

        [Inject]
        public virtual UserCenterGradeController UserCenterGradeController
        {
            get
            {
                if (_UserCenterGradeController == null)
                {
                    _UserCenterGradeController = Container.CreateInstance(typeof(UserCenterGradeController), null) as UserCenterGradeController;
                }
                return _UserCenterGradeController;
            }
            set
            {
                _UserCenterGradeController = value;
            }
        }

        [Inject]
        public virtual UserCenterMainController UserCenterMainController
        {
            get
            {
                if (_UserCenterMainController == null)
                {
                    _UserCenterMainController = Container.CreateInstance(typeof(UserCenterMainController), null) as UserCenterMainController;
                }
                return _UserCenterMainController;
            }
            set
            {
                _UserCenterMainController = value;
            }
        }

        [Inject]
        public virtual VersionController VersionController
        {
            get
            {
                if (_VersionController == null)
                {
                    _VersionController = Container.CreateInstance(typeof(VersionController), null) as VersionController;
                }
                return _VersionController;
            }
            set
            {
                _VersionController = value;
            }
        }

        [Inject]
        public virtual UserNicknameController UserNicknameController
        {
            get
            {
                if (_UserNicknameController == null)
                {
                    _UserNicknameController = Container.CreateInstance(typeof(UserNicknameController), null) as UserNicknameController;
                }
                return _UserNicknameController;
            }
            set
            {
                _UserNicknameController = value;
            }
        }

        /// <summary>
        /// Each view model manager is registered directly before the controller for the same view
        /// model type, pairing UserSettingViewModel with UserSettingController and so on through
        /// UserNicknameViewModel. Reading the controller properties here is what triggers lazy
        /// creation for controllers the container did not inject.
        /// </summary>
        public override void Load()
        {
            // A new ViewModelManager is created on every call, so running Load again passes fresh
            // manager instances to the container.
            Container.RegisterViewModelManager<UserSettingViewModel>(new ViewModelManager<UserSettingViewModel>());
            Container.RegisterController<UserSettingController>(this.UserSettingController);
            Container.RegisterViewModelManager<UserIconViewModel>(new ViewModelManager<UserIconViewModel>());
            Container.RegisterController<UserIconController>(this.UserIconController);
            Container.RegisterViewModelManager<PersonalInfoViewModel>(new ViewModelManager<PersonalInfoViewModel>());
            Container.RegisterController<PersonalInfoController>(this.PersonalInfoController);
            Container.RegisterViewModelManager<UserCenterGradeViewModel>(new ViewModelManager<UserCenterGradeViewModel>());
            Container.RegisterController<UserCenterGradeController>(this.UserCenterGradeController);
            Container.RegisterViewModelManager<UserCenterMainViewModel>(new ViewModelManager<UserCenterMainViewModel>());
            Container.RegisterController<UserCenterMainController>(this.UserCenterMainController);
            Container.RegisterViewModelManager<VersionViewModel>(new ViewModelManager<VersionViewModel>());
            Container.RegisterController<VersionController>(this.VersionController);
            Container.RegisterViewModelManager<UserNicknameViewModel>(new ViewModelManager<UserNicknameViewModel>());
            Container.RegisterController<UserNicknameController>(this.UserNicknameController);
        }
    }
}
