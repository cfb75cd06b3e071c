using System.Collections.Generic;
namespace TaldeTec
{
    using System;
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using UniRx;
    using uFrame.IOC;


    /// <summary>
    /// Base controller for the administrator flag view model; it binds the command that computes
    /// the flag and tracks each view model.
    /// </summary>
    public class IsAdministratorControllerBase : Controller
    {
    	
    	/// <summary>
    	/// The key must match the registered name of the manager.
    	/// </summary>
    	[Inject("IsAdministrator")]
    	public IViewModelManager<IsAdministratorViewModel> IsAdministratorViewModelManager { get; set; }

        public IEnumerable<IsAdministratorViewModel> IsAdministratorViewModels
        {
            get { return IsAdministratorViewModelManager.ViewModels; }
        }

        public override void Setup()
        {
            base.Setup();
        }

        /// <summary>
        /// Override this method to customize how this controller initializes a ViewModel
        /// </summary>
        /// <param name="viewModel"></param>
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws for a view model of another type.
            InitializeIsAdministrator((IsAdministratorViewModel)viewModel);
        }

        /// <summary>
        /// Convenience method for creating a ViewModel
        /// </summary>
        public virtual IsAdministratorViewModel CreateIsAdministrator()
        {
            // A new GUID identifier is made on each call.
            return (IsAdministratorViewModel)Create(System.Guid.NewGuid().ToString());
        }

        public override ViewModel CreateEmpty()
        {
            return new IsAdministratorViewModel(EventAggregator);
        }

        /// <summary>
        /// This method initializes an instance of IsAdministratorViewModel
        /// </summary>
        /// <param name="viewModel">The viewModel that was just initialized.</param>
        /// <remarks>This method should be used to initialize any actions, or observables that is defined in the ViewModel.</remarks>
        public virtual void InitializeIsAdministrator(IsAdministratorViewModel viewModel)
        {
            // The command is bound before the view model is added to the manager.
            viewModel.GetAdministrator.Action = GetAdministratorHandler;
            IsAdministratorViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removal keeps disposed view models out of the manager's list.
            IsAdministratorViewModelManager.Remove(viewModel);
        }

        /// <summary>
        /// Provide an implementation for Get Administrator here.
        /// </summary>
        public virtual void GetAdministrator(IsAdministratorViewModel viewModel)
        {
        }

        public virtual void GetAdministratorHandler(GetAdministratorCommand command)
        {
            // A sender of another type arrives in the override as null.
            GetAdministrator(command.Sender as IsAdministratorViewModel);
        }
    }
}
