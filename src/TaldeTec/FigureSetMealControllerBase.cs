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
    /// Base controller for the figure set meal screen. It wires RefreshSetMeal and tracks live view
    /// models.
    /// </summary>
    public class FigureSetMealControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<FigureSetMealViewModel> _FigureSetMealViewModelManager;

        /// <summary>
        /// Resolved by the key "FigureSetMeal", which must match its manager's registration.
        /// </summary>
        [uFrame.IOC.Inject("FigureSetMeal")]
        public uFrame.MVVM.ViewModels.IViewModelManager<FigureSetMealViewModel> FigureSetMealViewModelManager
        {
            get
            {
                return _FigureSetMealViewModelManager;
            }
            set
            {
                _FigureSetMealViewModelManager = value;
            }
        }

        /// <summary>
        /// Returns all instantiated view models matching this controller type
        /// </summary>
        public System.Collections.Generic.IEnumerable<FigureSetMealViewModel> FigureSetMealViewModels
        {
            get
            {
                return FigureSetMealViewModelManager.ViewModels;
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
            this.InitializeFigureSetMeal(((FigureSetMealViewModel)(viewModel)));
        }

        /// <summary>
        /// Creates a new view model of type FigureSetMeal
        /// </summary>
        /// <returns>The view model type</returns>
        public virtual FigureSetMealViewModel CreateFigureSetMeal()
        {
            // Each new view model gets a fresh GUID string as its identifier.
            return ((FigureSetMealViewModel)(Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new FigureSetMealViewModel(EventAggregator);
        }


        /// <summary>
        /// Hooks the view model's commands up to this controller and registers the view model.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public virtual void InitializeFigureSetMeal(FigureSetMealViewModel viewModel)
        {
            viewModel.RefreshSetMeal.Action = this.RefreshSetMealHandler;
            // The handler is attached before the view model is added, so every managed view model
            // can refresh.
            FigureSetMealViewModelManager.Add(viewModel);
        }

        /// <summary>
        /// This method will be called when the viewmodel gets disposed.
        /// </summary>
        /// <param name="viewModel"></param>
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);

            // Removal keeps the enumeration limited to live view models.
            FigureSetMealViewModelManager.Remove(viewModel);
        }

        /// <summary>
        /// Handles the <seealso cref="FigureSetMealViewModel.RefreshSetMeal"/> command and forwards it to
        /// <see cref="RefreshSetMeal(FigureSetMealViewModel, int)"/>.
        /// </summary>
        /// <param name="command"></param>
        public virtual void RefreshSetMealHandler(RefreshSetMealCommand command)
        {
            // Sender is cast with as, so a foreign or missing Sender arrives as null. The int
            // Argument is passed through.
            RefreshSetMeal(command.Sender as FigureSetMealViewModel, command.Argument);
        }

        /// <summary>
        /// Executed when the <seealso cref="FigureSetMealViewModel.RefreshSetMeal"/> command is executed.
        /// </summary>
        /// <param name="viewModel"></param>
        /// <param name="arg"></param>
        public virtual void RefreshSetMeal(FigureSetMealViewModel viewModel, int arg)
        {
        }
    }
}
