using TaldeTec;
using System;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    /// <summary>
    /// Base controller for the figure detail screen. It wires RefreshFigureDetail and tracks live
    /// view models.
    /// </summary>
    public class FigureDetailGuiControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<FigureDetailGuiViewModel> _FigureDetailGuiViewModelManager;

        /// <summary>
        /// Resolved by the key "FigureDetailGui", which must match the registration of its manager.
        /// </summary>
        [uFrame.IOC.Inject("FigureDetailGui")]
        public uFrame.MVVM.ViewModels.IViewModelManager<FigureDetailGuiViewModel> FigureDetailGuiViewModelManager
        {
            get
            {
                return _FigureDetailGuiViewModelManager;
            }
            set
            {
                _FigureDetailGuiViewModelManager = value;
            }
        }

        /// <summary>
        /// Returns all instantiated view models matching this controller type
        /// </summary>
        public System.Collections.Generic.IEnumerable<FigureDetailGuiViewModel> FigureDetailGuiViewModels
        {
            get
            {
                return FigureDetailGuiViewModelManager.ViewModels;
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
            this.InitializeFigureDetailGui(((FigureDetailGuiViewModel)(viewModel)));
        }

        /// <summary>
        /// Creates a new view model of type FigureDetailGui
        /// </summary>
        /// <returns>The view model type</returns>
        public virtual FigureDetailGuiViewModel CreateFigureDetailGui()
        {
            // Each new view model gets a fresh GUID string as its identifier.
            return ((FigureDetailGuiViewModel)(Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new FigureDetailGuiViewModel(EventAggregator);
        }


        /// <summary>
        /// Hooks the view model's commands up to this controller and registers the view model.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public virtual void InitializeFigureDetailGui(FigureDetailGuiViewModel viewModel)
        {
            viewModel.RefreshFigureDetail.Action = this.RefreshFigureDetailHandler;
            // The handler is attached before the view model is added, so every managed view model
            // can refresh.
            FigureDetailGuiViewModelManager.Add(viewModel);
        }

        /// <summary>
        /// This method will be called when the viewmodel gets disposed.
        /// </summary>
        /// <param name="viewModel"></param>
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);

            // Removal keeps the enumeration limited to live view models.
            FigureDetailGuiViewModelManager.Remove(viewModel);
        }

        /// <summary>
        /// Handles the <seealso cref="FigureDetailGuiViewModel.RefreshFigureDetail"/> command and forwards it to
        /// <see cref="RefreshFigureDetail(FigureDetailGuiViewModel, int)"/>.
        /// </summary>
        /// <param name="command"></param>
        public virtual void RefreshFigureDetailHandler(RefreshFigureDetailCommand command)
        {
            // Sender is cast with as, so a foreign or missing Sender arrives as null. The int
            // Argument is passed through.
            RefreshFigureDetail(command.Sender as FigureDetailGuiViewModel, command.Argument);
        }

        /// <summary>
        /// Executed when the <seealso cref="FigureDetailGuiViewModel.RefreshFigureDetail"/> command is executed.
        /// </summary>
        /// <param name="viewModel"></param>
        /// <param name="arg"></param>
        public virtual void RefreshFigureDetail(FigureDetailGuiViewModel viewModel, int arg)
        {
        }
    }
}
