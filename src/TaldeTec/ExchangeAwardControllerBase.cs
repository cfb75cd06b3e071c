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
    /// Base controller for exchange award view models: binds the command that redeems an award and
    /// tracks each view model in the manager.
    /// </summary>
    public class ExchangeAwardControllerBase : Controller
    {
    	
    	/// <summary>
    	/// The key must match the registered name of the manager.
    	/// </summary>
    	[Inject("ExchangeAward")]
    	public IViewModelManager<ExchangeAwardViewModel> ExchangeAwardViewModelManager { get; set; }

        public IEnumerable<ExchangeAwardViewModel> ExchangeAwardViewModels
        {
            get { return ExchangeAwardViewModelManager.ViewModels; }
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
            InitializeExchangeAward((ExchangeAwardViewModel)viewModel);
        }

        /// <summary>
        /// Convenience method for creating a ViewModel
        /// </summary>
        public virtual ExchangeAwardViewModel CreateExchangeAward()
        {
            // A new GUID identifier is made on each call.
            return (ExchangeAwardViewModel)Create(System.Guid.NewGuid().ToString());
        }

        public override ViewModel CreateEmpty()
        {
            return new ExchangeAwardViewModel(EventAggregator);
        }

        /// <summary>
        /// This method initializes an instance of ExchangeAwardViewModel
        /// </summary>
        /// <param name="viewModel">The viewModel that was just initialized.</param>
        /// <remarks>This method should be used to initialize any actions, or observables that is defined in the ViewModel.</remarks>
        public virtual void InitializeExchangeAward(ExchangeAwardViewModel viewModel)
        {
            // The command is bound before the view model is listed, so listed view models can
            // always redeem.
            viewModel.AddUserAward.Action = AddUserAwardHandler;
            ExchangeAwardViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Without this removal, disposed view models would stay in the manager's list.
            ExchangeAwardViewModelManager.Remove(viewModel);
        }

        /// <summary>
        /// Provide an implementation for Add User Award here.
        /// </summary>
        public virtual void AddUserAward(ExchangeAwardViewModel viewModel)
        {
        }

        public virtual void AddUserAwardHandler(AddUserAwardCommand command)
        {
            // A sender of another type arrives in the override as null.
            AddUserAward(command.Sender as ExchangeAwardViewModel);
        }
    }
}
