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
    public class ModelDisplayControllerBase : Controller
    {
        IViewModelManager<ModelDisplayViewModel> _ModelDisplayViewModelManager;

        /// <summary>
        /// Injected By Id: ModelDisplay
        /// </summary>
        [Inject("ModelDisplay")]
        public IViewModelManager<ModelDisplayViewModel> ModelDisplayViewModelManager
        {
            get
            {
                return _ModelDisplayViewModelManager;
            }
            set
            {
                _ModelDisplayViewModelManager = value;
            }
        }

        /// <summary>
        /// All view models in the ModelDisplayViewModelManager
        /// </summary>
        public IEnumerable<ModelDisplayViewModel> ModelDisplayViewModels
        {
            get
            {
                return ModelDisplayViewModelManager.ViewModels;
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
            // The cast assumes every view model routed here is a ModelDisplayViewModel; any other
            // type throws InvalidCastException.
            InitializeModelDisplay((ModelDisplayViewModel)viewModel);
        }

        /// <summary>
        /// Creates a new ModelDisplay view model, automatically assigning a guid as the identifier.
        /// </summary>
        /// <returns></returns>
        public virtual ModelDisplayViewModel CreateModelDisplay()
        {
            return (ModelDisplayViewModel)Create(Guid.NewGuid().ToString());
        }

        public override ViewModel CreateEmpty()
        {
            // View models built here share this controller's event aggregator.
            return new ModelDisplayViewModel(EventAggregator);
        }

        /// <summary>
        /// Handle initialization of new ModelDisplay view models.
        /// </summary>
        /// <param name="viewModel"></param>
        public virtual void InitializeModelDisplay(ModelDisplayViewModel viewModel)
        {
             // The manager must be injected before any view model is initialized; if it is null,
             // this throws NullReferenceException.
             ModelDisplayViewModelManager.Add(viewModel);
        }

        /// <summary>
        /// Called when a ModelDisplay view model is being disposed.
        /// </summary>
        /// <param name="viewModel"></param>
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // The base disposal runs first, and only then is the view model removed from the
            // manager.
            ModelDisplayViewModelManager.Remove(viewModel);
        }
    }
}
