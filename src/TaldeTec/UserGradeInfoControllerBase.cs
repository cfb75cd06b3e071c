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
    /// Base controller for single point record view models; it has no commands and only tracks view
    /// models in the manager.
    /// </summary>
    public class UserGradeInfoControllerBase : Controller
    {
    	
    	/// <summary>
    	/// The key must match the registered name of the manager.
    	/// </summary>
    	[Inject("UserGradeInfo")]
    	public IViewModelManager<UserGradeInfoViewModel> UserGradeInfoViewModelManager { get; set; }

        public IEnumerable<UserGradeInfoViewModel> UserGradeInfoViewModels
        {
            get { return UserGradeInfoViewModelManager.ViewModels; }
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
            InitializeUserGradeInfo((UserGradeInfoViewModel)viewModel);
        }

        /// <summary>
        /// Convenience method for creating a ViewModel
        /// </summary>
        public virtual UserGradeInfoViewModel CreateUserGradeInfo()
        {
            // A new GUID identifier is made on each call.
            return (UserGradeInfoViewModel)Create(System.Guid.NewGuid().ToString());
        }

        public override ViewModel CreateEmpty()
        {
            return new UserGradeInfoViewModel(EventAggregator);
        }

        /// <summary>
        /// This method initializes an instance of UserGradeInfoViewModel
        /// </summary>
        /// <param name="viewModel">The viewModel that was just initialized.</param>
        /// <remarks>This method should be used to initialize any actions, or observables that is defined in the ViewModel.</remarks>
        public virtual void InitializeUserGradeInfo(UserGradeInfoViewModel viewModel)
        {
            // Each view model stays listed until DisposingViewModel removes it.
            UserGradeInfoViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removal keeps the manager's list limited to live view models.
            UserGradeInfoViewModelManager.Remove(viewModel);
        }
    }
}
