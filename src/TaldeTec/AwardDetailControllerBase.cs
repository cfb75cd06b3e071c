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
    /// Base controller for award detail view models: wires each one's four commands to overridable
    /// handlers and keeps it in the shared manager until disposal.
    /// </summary>
    public class AwardDetailControllerBase : Controller
    {
    	
    	/// <summary>
    	/// The "AwardDetail" key must match the name the manager is registered under in the
    	/// container, or injection leaves this property unset.
    	/// </summary>
    	[Inject("AwardDetail")]
    	public IViewModelManager<AwardDetailViewModel> AwardDetailViewModelManager { get; set; }

        /// <summary>
        /// A live view of the manager's list, not a copy, so it reflects view models added or
        /// removed after it is read.
        /// </summary>
        public IEnumerable<AwardDetailViewModel> AwardDetailViewModels
        {
            get { return AwardDetailViewModelManager.ViewModels; }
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
            // The cast throws if a view model of another type is routed to this controller.
            InitializeAwardDetail((AwardDetailViewModel)viewModel);
        }

        /// <summary>
        /// Convenience method for creating a ViewModel
        /// </summary>
        public virtual AwardDetailViewModel CreateAwardDetail()
        {
            // Each view model gets a fresh GUID as its identifier, so two calls never share one.
            return (AwardDetailViewModel)Create(System.Guid.NewGuid().ToString());
        }

        public override ViewModel CreateEmpty()
        {
            // Built without an identifier; the caller that uses it is expected to supply one.
            return new AwardDetailViewModel(EventAggregator);
        }

        /// <summary>
        /// This method initializes an instance of AwardDetailViewModel
        /// </summary>
        /// <param name="viewModel">The viewModel that was just initialized.</param>
        /// <remarks>This method should be used to initialize any actions, or observables that is defined in the ViewModel.</remarks>
        public virtual void InitializeAwardDetail(AwardDetailViewModel viewModel)
        {
            // Commands must be bound before the view model is added to the manager, so no listed
            // view model ever has an unbound command.
            viewModel.RefreshAward.Action = RefreshAwardHandler;
            viewModel.DeleteAwardHint.Action = DeleteAwardHintHandler;
            viewModel.GetAwardHint.Action = GetAwardHintHandler;
            viewModel.AddAwardHint.Action = AddAwardHintHandler;
            AwardDetailViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removing it here keeps the manager from holding view models that are already
            // disposed.
            AwardDetailViewModelManager.Remove(viewModel);
        }

        /// <summary>
        /// Provide an implementation for Refresh Award here.
        /// </summary>
        public virtual void RefreshAward(AwardDetailViewModel viewModel)
        {
        }

        /// <summary>
        /// Provide an implementation for Delete Award Hint here.
        /// </summary>
        public virtual void DeleteAwardHint(AwardDetailViewModel viewModel)
        {
        }

        /// <summary>
        /// Provide an implementation for Get Award Hint here.
        /// </summary>
        public virtual void GetAwardHint(AwardDetailViewModel viewModel)
        {
        }

        /// <summary>
        /// Provide an implementation for Add Award Hint here.
        /// </summary>
        public virtual void AddAwardHint(AwardDetailViewModel viewModel)
        {
        }

        public virtual void RefreshAwardHandler(RefreshAwardCommand command)
        {
            // The "as" cast gives null for a sender of another type, and that null is then passed
            // on to the override.
            RefreshAward(command.Sender as AwardDetailViewModel);
        }

        public virtual void DeleteAwardHintHandler(DeleteAwardHintCommand command)
        {
            DeleteAwardHint(command.Sender as AwardDetailViewModel);
        }

        public virtual void GetAwardHintHandler(GetAwardHintCommand command)
        {
            GetAwardHint(command.Sender as AwardDetailViewModel);
        }

        public virtual void AddAwardHintHandler(AddAwardHintCommand command)
        {
            AddAwardHint(command.Sender as AwardDetailViewModel);
        }
    }
}
