using System;
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;
using TaldeTec;

namespace TaldeTec
{
    /// <summary>
    /// Keeps the injected manager in step with view model lifetime: each view model is added on
    /// initialize and removed on dispose.
    /// </summary>
    public class ModelDisplayAniControllerBase : Controller
    {
        IViewModelManager<ModelDisplayAniViewModel> _ModelDisplayAniViewModelManager;

        /// <summary>
        /// Injected By Id: ModelDisplayAni
        /// </summary>
        [Inject("ModelDisplayAni")]
        public IViewModelManager<ModelDisplayAniViewModel> ModelDisplayAniViewModelManager
        {
            get
            {
                return _ModelDisplayAniViewModelManager;
            }
            set
            {
                _ModelDisplayAniViewModelManager = value;
            }
        }

        /// <summary>
        /// All view models in the ModelDisplayAniViewModelManager
        /// </summary>
        public IEnumerable<ModelDisplayAniViewModel> ModelDisplayAniViewModels
        {
            get
            {
                return ModelDisplayAniViewModelManager.ViewModels;
            }
        }

        /// <summary>
        /// Override this method to define any properties on your controller's view model instances & setup event subscriptions
        /// </summary>
        public override void Setup()
        {
            base.Setup();
        }

        /// <summary>
        /// Called when a new view model has been created. Set everything up that involves this controller, and this view model
        /// </summary>
        /// <param name="viewModel"></param>
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast assumes every view model routed here is a ModelDisplayAniViewModel; any
            // other type throws InvalidCastException.
            InitializeModelDisplayAni((ModelDisplayAniViewModel)viewModel);
        }

        /// <summary>
        /// Creates a new ModelDisplayAni view model, automatically assigning a guid as the identifier.
        /// </summary>
        /// <returns></returns>
        public virtual ModelDisplayAniViewModel CreateModelDisplayAni()
        {
            return (ModelDisplayAniViewModel)Create(Guid.NewGuid().ToString());
        }

        public override ViewModel CreateEmpty()
        {
            // View models built here share this controller's event aggregator.
            return new ModelDisplayAniViewModel(EventAggregator);
        }

        /// <summary>
        /// Handle initialization of new ModelDisplayAni view models.
        /// </summary>
        /// <param name="viewModel"></param>
        public virtual void InitializeModelDisplayAni(ModelDisplayAniViewModel viewModel)
        {
             // The manager must be injected before any view model is initialized; if it is null,
             // this throws NullReferenceException.
             ModelDisplayAniViewModelManager.Add(viewModel);
        }

        /// <summary>
        /// Called when a ModelDisplayAni view model is being disposed.
        /// </summary>
        /// <param name="viewModel"></param>
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // The base disposal runs first, and only then is the view model removed from the
            // manager.
            ModelDisplayAniViewModelManager.Remove(viewModel);
        }
    }
}
