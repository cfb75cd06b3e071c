/*
 * Creates MainpageViewModel instances, wires five commands on each one, and tracks them in a
 * manager injected under the name "Mainpage". When a command runs, its Action calls the matching
 * handler, such as LocateHandler. The handler casts the command's Sender to MainpageViewModel and
 * calls the virtual method of the same stem, such as Locate. Those methods are empty here, so a
 * command does nothing unless a subclass overrides the matching method. DisposingViewModel removes
 * the view model from the manager, mirroring InitializeMainpage, which adds it.
 */
namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.Json;
    using uFrame.MVVM;
    using System;
    
    
    public class MainpageControllerBase : uFrame.MVVM.Controller
    {
        
        private uFrame.MVVM.ViewModels.IViewModelManager<MainpageViewModel> _MainpageViewModelManager;
        
        public MainpageControllerBase()
        {
        }
        
        /// <summary>
        /// InitializeMainpage, DisposingViewModel and MainpageViewModels dereference this, so they
        /// throw if injection has not filled it.
        /// </summary>
        [uFrame.IOC.Inject("Mainpage")]
        public uFrame.MVVM.ViewModels.IViewModelManager<MainpageViewModel> MainpageViewModelManager
        {
            get
            {
                return _MainpageViewModelManager;
            }
            set
            {
                _MainpageViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<MainpageViewModel> MainpageViewModels
        {
            get
            {
                return this.MainpageViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException if a view model of another type is passed in.
            this.InitializeMainpage(((MainpageViewModel)(viewModel)));
        }
        
        public virtual MainpageViewModel CreateMainpage()
        {
            // A new GUID string serves as the identifier, so each call gets a distinct one.
            return ((MainpageViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new MainpageViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeMainpage(MainpageViewModel viewModel)
        {
            // The five command objects get their Action from this controller here; until this runs
            // they are not connected to the handlers below.
            viewModel.Locate.Action = new Action<LocateCommand>(this.LocateHandler);
            viewModel.ARLocate.Action = new Action<ARLocateCommand>(this.ARLocateHandler);
            viewModel.Around.Action = new Action<AroundCommand>(this.AroundHandler);
            viewModel.VirtualLoc.Action = new Action<VirtualLocCommand>(this.VirtualLocHandler);
            viewModel.ResetRouteName.Action = new Action<ResetRouteNameCommand>(this.ResetRouteNameHandler);
            // Added only after wiring, so every view model added here already has its commands
            // bound.
            this.MainpageViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.MainpageViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Empty hooks: the handlers end here, so override these to give the commands behaviour.
        /// </summary>
        public virtual void Locate(MainpageViewModel viewModel)
        {
        }
        
        public virtual void ARLocate(MainpageViewModel viewModel)
        {
        }
        
        public virtual void Around(MainpageViewModel viewModel)
        {
        }
        
        public virtual void VirtualLoc(MainpageViewModel viewModel)
        {
        }
        
        public virtual void ResetRouteName(MainpageViewModel viewModel)
        {
        }
        
        public virtual void LocateHandler(LocateCommand command)
        {
            // The as cast yields null when Sender is not a MainpageViewModel, and that null is
            // passed to Locate rather than rejected; the other four handlers do the same.
            this.Locate((command.Sender as MainpageViewModel));
        }
        
        public virtual void ARLocateHandler(ARLocateCommand command)
        {
            this.ARLocate((command.Sender as MainpageViewModel));
        }
        
        public virtual void AroundHandler(AroundCommand command)
        {
            this.Around((command.Sender as MainpageViewModel));
        }
        
        public virtual void VirtualLocHandler(VirtualLocCommand command)
        {
            this.VirtualLoc((command.Sender as MainpageViewModel));
        }
        
        public virtual void ResetRouteNameHandler(ResetRouteNameCommand command)
        {
            this.ResetRouteName((command.Sender as MainpageViewModel));
        }
    }
}
