/*
 * Registers the account screens with the uFrame container at startup. Six controller properties
 * are marked for injection. If nothing sets one, it creates its controller through the container
 * on first read and caches it in the backing field, so a value set by injection or by a subclass
 * is kept. Load then pairs each view-model type with a fresh ViewModelManager and registers the
 * matching controller. The getters and Load both use Container, so it must be set before either
 * runs.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class AccountLoaderBase : SystemLoader
    {
        /// <summary>
        /// Backing field for LoginController; null until it is injected, assigned, or first read
        /// through the getter.
        /// </summary>
        private LoginController _LoginController;

        private UpdatePasswordController _UpdatePasswordController;

        private ThirdLoginController _ThirdLoginController;

        private LogoutController _LogoutController;

        private SetPasswordController _SetPasswordController;

        private LoginByCodeController _LoginByCodeController;

        /// <summary>
        /// Lazily built: the first read with no injected value asks the container to create a
        /// LoginController and caches it, so later reads and Load see the same instance. The other
        /// five controller properties follow the same pattern.
        /// </summary>
        [uFrame.IOC.Inject]
        public virtual LoginController LoginController
        {
            get
            {
                if (this._LoginController == null)
                {
                    // The as-cast yields null rather than throwing if the container returns
                    // another type, and a null field makes the next read try to create it again.
                    this._LoginController = this.Container.CreateInstance(typeof(LoginController), null) as LoginController;
                }
                return this._LoginController;
            }
            set
            {
                // Setting null clears the cache, so the next read creates a new instance.
                this._LoginController = value;
            }
        }

        [uFrame.IOC.Inject]
        public virtual UpdatePasswordController UpdatePasswordController
        {
            get
            {
                if (this._UpdatePasswordController == null)
                {
                    this._UpdatePasswordController = this.Container.CreateInstance(typeof(UpdatePasswordController), null) as UpdatePasswordController;
                }
                return this._UpdatePasswordController;
            }
            set
            {
                this._UpdatePasswordController = value;
            }
        }

        [uFrame.IOC.Inject]
        public virtual ThirdLoginController ThirdLoginController
        {
            get
            {
                if (this._ThirdLoginController == null)
                {
                    this._ThirdLoginController = this.Container.CreateInstance(typeof(ThirdLoginController), null) as ThirdLoginController;
                }
                return this._ThirdLoginController;
            }
            set
            {
                this._ThirdLoginController = value;
            }
        }

        [uFrame.IOC.Inject]
        public virtual LogoutController LogoutController
        {
            get
            {
                if (this._LogoutController == null)
                {
                    this._LogoutController = this.Container.CreateInstance(typeof(LogoutController), null) as LogoutController;
                }
                return this._LogoutController;
            }
            set
            {
                this._LogoutController = value;
            }
        }

        [uFrame.IOC.Inject]
        public virtual SetPasswordController SetPasswordController
        {
            get
            {
                if (this._SetPasswordController == null)
                {
                    this._SetPasswordController = this.Container.CreateInstance(typeof(SetPasswordController), null) as SetPasswordController;
                }
                return this._SetPasswordController;
            }
            set
            {
                this._SetPasswordController = value;
            }
        }

        [uFrame.IOC.Inject]
        public virtual LoginByCodeController LoginByCodeController
        {
            get
            {
                if (this._LoginByCodeController == null)
                {
                    this._LoginByCodeController = this.Container.CreateInstance(typeof(LoginByCodeController), null) as LoginByCodeController;
                }
                return this._LoginByCodeController;
            }
            set
            {
                this._LoginByCodeController = value;
            }
        }

        /// <summary>
        /// Pairs each view-model type with a new ViewModelManager and registers its controller.
        /// Reading each controller property here is what creates any controller that was not
        /// injected. AccountLoader.Load calls this before registering UserService.
        /// </summary>
        public override void Load()
        {
            this.Container.RegisterViewModelManager<LoginViewModel>(new ViewModelManager<LoginViewModel>());
            this.Container.RegisterController<LoginController>(this.LoginController);
            this.Container.RegisterViewModelManager<UpdatePasswordViewModel>(new ViewModelManager<UpdatePasswordViewModel>());
            this.Container.RegisterController<UpdatePasswordController>(this.UpdatePasswordController);
            this.Container.RegisterViewModelManager<ThirdLoginViewModel>(new ViewModelManager<ThirdLoginViewModel>());
            this.Container.RegisterController<ThirdLoginController>(this.ThirdLoginController);
            this.Container.RegisterViewModelManager<LogoutViewModel>(new ViewModelManager<LogoutViewModel>());
            this.Container.RegisterController<LogoutController>(this.LogoutController);
            this.Container.RegisterViewModelManager<SetPasswordViewModel>(new ViewModelManager<SetPasswordViewModel>());
            this.Container.RegisterController<SetPasswordController>(this.SetPasswordController);
            this.Container.RegisterViewModelManager<LoginByCodeViewModel>(new ViewModelManager<LoginByCodeViewModel>());
            this.Container.RegisterController<LoginByCodeController>(this.LoginByCodeController);
        }
    }
}
