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
    /// Base controller for award parameter view models; it has no commands and only tracks the view
    /// models in the manager.
    /// </summary>
    public class AwardParameterControllerBase : Controller
    {
    	
    	/// <summary>
    	/// The key must match the registered name of the manager.
    	/// </summary>
    	[Inject("AwardParameter")]
    	public IViewModelManager<AwardParameterViewModel> AwardParameterViewModelManager { get; set; }

        public IEnumerable<AwardParameterViewModel> AwardParameterViewModels
        {
            get { return AwardParameterViewModelManager.ViewModels; }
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
            // The cast throws if a view model of another type is passed in.
            InitializeAwardParameter((AwardParameterViewModel)viewModel);
        }

        /// <summary>
        /// Convenience method for creating a ViewModel
        /// </summary>
        public virtual AwardParameterViewModel CreateAwardParameter()
        {
            // A new GUID identifier is made on each call.
            return (AwardParameterViewModel)Create(System.Guid.NewGuid().ToString());
        }

        public override ViewModel CreateEmpty()
        {
            return new AwardParameterViewModel(EventAggregator);
        }

        /// <summary>
        /// This method initializes an instance of AwardParameterViewModel
        /// </summary>
        /// <param name="viewModel">The viewModel that was just initialized.</param>
        /// <remarks>This method should be used to initialize any actions, or observables that is defined in the ViewModel.</remarks>
        public virtual void InitializeAwardParameter(AwardParameterViewModel viewModel)
        {
            // Every initialized view model stays in the manager until DisposingViewModel removes
            // it.
            AwardParameterViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removal keeps the manager's list limited to live view models.
            AwardParameterViewModelManager.Remove(viewModel);
        }
    }
}
