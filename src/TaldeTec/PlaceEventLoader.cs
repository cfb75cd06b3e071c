/*
 * Registers the explore screen's parts with the dependency container at load time. The base Load
 * registers a view model manager and a controller for each of four view model types: AR screen,
 * role item, tap and dialog item. The derived Load runs the base first, then adds an
 * ExploreEventService and managers and controllers for two model display view models. The base
 * controllers come from lazy properties that take an injected instance or create one from the
 * container on first read.
 */
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using UniRx;


namespace TaldeTec
{
	public class PlaceEventLoader : PlaceEventLoaderBase {
		

        /// <summary>
        /// base.Load runs first, so the base registrations are in place before the service and the
        /// model display types are added.
        /// </summary>
        public override void Load()
        {
            base.Load();
            Container.RegisterService(new ExploreEventService());
            Container.RegisterViewModelManager<ModelDisplayViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<ModelDisplayViewModel>());
            // These controllers are created from the container directly at registration time,
            // rather than through lazy properties like those in the base class.
            Container.RegisterController<ModelDisplayController>(Container.CreateInstance(typeof(ModelDisplayController)) as ModelDisplayController);
            Container.RegisterViewModelManager<ModelDisplayAniViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<ModelDisplayAniViewModel>());
            Container.RegisterController<ModelDisplayAniController>(Container.CreateInstance(typeof(ModelDisplayAniController)) as ModelDisplayAniController);
        }
		

	}
	
	
	public class PlaceEventLoaderBase :  uFrame.Kernel.SystemLoader
	{
		private ExploreARController _ExploreARController;
		private ExploreRoleItemController _ExploreRoleItemController;
		private TapController _TapController;
		private ExploreRoleDialogItemController _ExploreRoleDialogItemController;


		/// <summary>
		/// Returns an injected controller if one was set. Otherwise it creates one through the
		/// container on the first read and keeps it, so later reads and Load share one instance.
		/// </summary>
		[Inject]
		public virtual ExploreARController ExploreARController
		{
			get
			{
				if (_ExploreARController == null)
				{
					_ExploreARController = (ExploreARController)Container.CreateInstance(typeof(ExploreARController));
				}
				return _ExploreARController;
			}
            set { _ExploreARController = value; }
		}
		[Inject]
		public virtual ExploreRoleItemController ExploreRoleItemController
		{
			get
			{
				if (_ExploreRoleItemController == null)
				{
					_ExploreRoleItemController = (ExploreRoleItemController)Container.CreateInstance(typeof(ExploreRoleItemController));
				}
				return _ExploreRoleItemController;
			}
            set { _ExploreRoleItemController = value; }
		}
		[Inject]
		public virtual TapController TapController
		{
			get
			{
				if (_TapController == null)
				{
					_TapController = (TapController)Container.CreateInstance(typeof(TapController));
				}
				return _TapController;
			}
            set { _TapController = value; }
		}
		[Inject]
		public virtual ExploreRoleDialogItemController ExploreRoleDialogItemController
		{
			get
			{
				if (_ExploreRoleDialogItemController == null)
				{
					_ExploreRoleDialogItemController = (ExploreRoleDialogItemController)Container.CreateInstance(typeof(ExploreRoleDialogItemController));
				}
				return _ExploreRoleDialogItemController;
			}
            set { _ExploreRoleDialogItemController = value; }
		}
		/// <summary>
		/// Each view model manager is registered just before the controller for the same type.
		/// Reading each controller property here creates that controller if injection supplied
		/// none.
		/// </summary>
		public override void Load ()
		{
			Container.RegisterViewModelManager<ExploreARViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<ExploreARViewModel>());
			Container.RegisterController<ExploreARController>(this.ExploreARController);
			Container.RegisterViewModelManager<ExploreRoleItemViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<ExploreRoleItemViewModel>());
			Container.RegisterController<ExploreRoleItemController>(this.ExploreRoleItemController);
			Container.RegisterViewModelManager<TapViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<TapViewModel>());
			Container.RegisterController<TapController>(this.TapController);
			Container.RegisterViewModelManager<ExploreRoleDialogItemViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<ExploreRoleDialogItemViewModel>());
			Container.RegisterController<ExploreRoleDialogItemController>(this.ExploreRoleDialogItemController);
		}

	}

}
