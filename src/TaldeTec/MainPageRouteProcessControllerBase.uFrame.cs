/*
 * Creates MainPageRouteProcessViewModel instances and keeps each one in a view model manager that
 * is injected under the name "MainPageRouteProcess". CreateMainPageRouteProcess hands Create a
 * fresh GUID as the identifier, and CreateEmpty builds a bare instance on this controller's
 * EventAggregator. Initialize casts the view model and adds it to the manager. DisposingViewModel
 * removes it again, so the manager's list tracks live instances.
 */
namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.Json;
    using uFrame.MVVM;
    using System;
    
    
    public class MainPageRouteProcessControllerBase : uFrame.MVVM.Controller
    {
        
        private uFrame.MVVM.ViewModels.IViewModelManager<MainPageRouteProcessViewModel> _MainPageRouteProcessViewModelManager;
        
        public MainPageRouteProcessControllerBase()
        {
        }
        
        /// <summary>
        /// Initialize, DisposingViewModel and MainPageRouteProcessViewModels all dereference this,
        /// so they throw NullReferenceException if injection has not filled it.
        /// </summary>
        [uFrame.IOC.Inject("MainPageRouteProcess")]
        public uFrame.MVVM.ViewModels.IViewModelManager<MainPageRouteProcessViewModel> MainPageRouteProcessViewModelManager
        {
            get
            {
                return _MainPageRouteProcessViewModelManager;
            }
            set
            {
                _MainPageRouteProcessViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<MainPageRouteProcessViewModel> MainPageRouteProcessViewModels
        {
            get
            {
                return this.MainPageRouteProcessViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException if a view model of another type reaches this
            // controller.
            this.InitializeMainPageRouteProcess(((MainPageRouteProcessViewModel)(viewModel)));
        }
        
        public virtual MainPageRouteProcessViewModel CreateMainPageRouteProcess()
        {
            // Every call generates a new GUID string, so separate calls get distinct identifiers.
            return ((MainPageRouteProcessViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new MainPageRouteProcessViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeMainPageRouteProcess(MainPageRouteProcessViewModel viewModel)
        {
            // Paired with the Remove in DisposingViewModel; dropping either leaves the manager's
            // list out of step with live view models.
            this.MainPageRouteProcessViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.MainPageRouteProcessViewModelManager.Remove(viewModel);
        }
    }
}
