using System;
using System.Collections.Generic;
using TaldeTec;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    /// <summary>
    /// Base controller for the exploration point screen. It wires the refresh command and tracks
    /// live view models.
    /// </summary>
    public class ExploreEventMainControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<ExploreEventMainViewModel> _ExploreEventMainViewModelManager;

        /// <summary>
        /// Resolved by the key "ExploreEventMain". This must match the key the view model manager
        /// is registered under.
        /// </summary>
        [uFrame.IOC.Inject("ExploreEventMain")]
        public uFrame.MVVM.ViewModels.IViewModelManager<ExploreEventMainViewModel> ExploreEventMainViewModelManager
        {
            get
            {
                return _ExploreEventMainViewModelManager;
            }
            set
            {
                _ExploreEventMainViewModelManager = value;
            }
        }

        /// <summary>
        /// Returns all instantiated view models matching this controller type
        /// </summary>
        public System.Collections.Generic.IEnumerable<ExploreEventMainViewModel> ExploreEventMainViewModels
        {
            get
            {
                // Reads through the injected manager, so it is usable only after injection.
                return ExploreEventMainViewModelManager.ViewModels;
            }
        }

        public override void Setup()
        {
            base.Setup();

        }
        /// <summary>
        /// Initializes the view model, sets up handlers in the view model back to the controller
        /// </summary>
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);

            // A view model of any other type throws InvalidCastException here.
            this.InitializeExploreEventMain(((ExploreEventMainViewModel)(viewModel)));
        }

        /// <summary>
        /// Creates a new view model of type ExploreEventMain
        /// </summary>
        /// <returns>The view model type</returns>
        public virtual ExploreEventMainViewModel CreateExploreEventMain()
        {
            // Each new view model gets a fresh GUID string as its identifier, so identifiers never
            // repeat between calls.
            return ((ExploreEventMainViewModel)(Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            // Empty instances share the controller's aggregator so that they publish on the same
            // bus.
            return new ExploreEventMainViewModel(EventAggregator);
        }


        /// <summary>
        /// Hooks the view model's commands up to this controller and registers the view model.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public virtual void InitializeExploreEventMain(ExploreEventMainViewModel viewModel)
        {
            viewModel.RefreshEvent.Action = this.RefreshEventHandler;
            // The command handler is attached before the view model is added, so every managed
            // view model can already refresh.
            ExploreEventMainViewModelManager.Add(viewModel);
        }

        /// <summary>
        /// This method will be called when the viewmodel gets disposed.
        /// </summary>
        /// <param name="viewModel"></param>
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);

            // Removing the view model here keeps the enumeration limited to live view models.
            ExploreEventMainViewModelManager.Remove(viewModel);
        }

        /// <summary>
        /// Executed when the <seealso cref="ExploreEventMainViewModel.RefreshEvent"/> command is executed.
        /// </summary>
        /// <param name="viewModel"></param>
        public virtual void RefreshEvent(ExploreEventMainViewModel viewModel)
        {
        }

        /// <summary>
        /// Handles the <seealso cref="ExploreEventMainViewModel.RefreshEvent"/> command and forwards it to
        /// <see cref="RefreshEvent(ExploreEventMainViewModel)"/>.
        /// </summary>
        /// <param name="command"></param>
        public virtual void RefreshEventHandler(RefreshEventCommand command)
        {
            // Sender is cast with as. A command whose Sender is not an ExploreEventMainViewModel
            // reaches RefreshEvent with null.
            RefreshEvent(command.Sender as ExploreEventMainViewModel);
        }
    }
}
