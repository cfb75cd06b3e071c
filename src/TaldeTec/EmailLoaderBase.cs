/*
 * Registers the email feature with the uFrame container: a view-model manager and a controller for
 * each of the three email view-model types, then the email service. Each controller comes from
 * property injection when the container supplies one. Otherwise its getter creates one on first
 * read and caches it, so Load registers the same instance that later reads return.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
namespace TaldeTec {
	public class EmailLoaderBase : SystemLoader {
		
		private EmailController _EmailController;
		
		private EmailItemController _EmailItemController;
		
		private EmailAwardController _EmailAwardController;
		
		public EmailLoaderBase() {
		}
		
		[Inject()]
		public virtual EmailController EmailController {
			get {
				if ((this._EmailController == null)) {
					// Fallback when nothing was injected: the container builds the controller and
					// the field caches it, so repeated reads and Load share one instance.
					this._EmailController = (this.Container.CreateInstance(typeof(EmailController), null) as EmailController);
				}
				return this._EmailController;
			}
			set {
				this._EmailController = value;
			}
		}
		
		[Inject()]
		public virtual EmailItemController EmailItemController {
			get {
				if ((this._EmailItemController == null)) {
					this._EmailItemController = (this.Container.CreateInstance(typeof(EmailItemController), null) as EmailItemController);
				}
				return this._EmailItemController;
			}
			set {
				this._EmailItemController = value;
			}
		}
		
		[Inject()]
		public virtual EmailAwardController EmailAwardController {
			get {
				if ((this._EmailAwardController == null)) {
					this._EmailAwardController = (this.Container.CreateInstance(typeof(EmailAwardController), null) as EmailAwardController);
				}
				return this._EmailAwardController;
			}
			set {
				this._EmailAwardController = value;
			}
		}
		
		/// <summary>
		/// Each manager is paired with its controller. Registering through the getters ensures that
		/// lazily created controllers are the ones registered.
		/// </summary>
		public override void Load() {
			this.Container.RegisterViewModelManager<EmailViewModel>(new ViewModelManager<EmailViewModel>());
			this.Container.RegisterController<EmailController>(this.EmailController);
			this.Container.RegisterViewModelManager<EmailItemViewModel>(new ViewModelManager<EmailItemViewModel>());
			this.Container.RegisterController<EmailItemController>(this.EmailItemController);
			this.Container.RegisterViewModelManager<EmailAwardViewModel>(new ViewModelManager<EmailAwardViewModel>());
			this.Container.RegisterController<EmailAwardController>(this.EmailAwardController);
		}
	}
	
	public class EmailLoader : EmailLoaderBase {
		
		public EmailLoader() {
		}
		
		public override void Load() {
			// Base registrations run first, so the service is added after all managers and
			// controllers are in the container.
			base.Load();
			this.Container.RegisterService(new EmailServicer());
		}
	}
}
