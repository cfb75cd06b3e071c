using System.Collections.Generic;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{ 
    /// <summary>
    /// This class contains code that shouldn't be modified.
    /// If you want to modify the methods here your probably better off overriding the methods 
    /// you need in a partial class in PlaceCommentsInfoController.cs to avoid your changes getting overwritten.
    /// </summary>
    public class PlaceCommentsInfoControllerBase : uFrame.MVVM.Controller
    {
        public PlaceCommentsInfoControllerBase()
        {
        }
        
        /// <summary>
        /// The collection for the PlaceCommentsInfoViewModels.  Use this to query all PlaceCommentsInfoViewModels.
        /// This collection is optimized, so if you create or remove a collection it will be notified.
        /// </summary>
        [Inject("PlaceCommentsInfo")]
        public uFrame.MVVM.ViewModels.IViewModelManager<PlaceCommentsInfoViewModel> PlaceCommentsInfoViewModelManager { get; set; }
        
        /// <summary>
        /// Gets all of the PlaceCommentsInfoViewModel's that have been created
        /// </summary>
        public IEnumerable<PlaceCommentsInfoViewModel> PlaceCommentsInfoViewModels
        {
             get {
                // The manager is injected under the name "PlaceCommentsInfo"; until then this
                // getter, Initialize and DisposingViewModel all dereference null.
                return PlaceCommentsInfoViewModelManager.ViewModels;
            }
        
        }
        
         /// <summary>
        /// Called on Start to set up Publish/Subscribe commands.  Forwards commands to their appropriate method name.
        /// </summary>
        public override void Setup()
        {
            base.Setup();
        }
        
        /// <summary>
        /// Initialize the specified ViewModel, resolving dependencies.  Some methods will return a ViewModel which hasn't been initialized yet.
        /// Use this to resolve dependencies.
        /// </summary>
        /// <param name="viewModel">The ViewModel you would like to initialize.</param>
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // A direct cast, so any other view model type throws InvalidCastException before its
            // handlers are wired.
            InitializePlaceCommentsInfo((PlaceCommentsInfoViewModel)viewModel);
        }

        /// <summary>
        /// If you need to do additional initialization before reading you can do so here.
        /// Become a PlaceCommentsInfoViewModel, add it to the PlaceCommentsInfoViewModelManager and set AppViewModel.PlaceCommentsInfo to this PlaceCommentsInfoViewModel.
        /// </summary>
        /// <returns>The  PlaceCommentsInfoViewModel that was created.</returns>
        public virtual PlaceCommentsInfoViewModel CreatePlaceCommentsInfo()
        {
            // A fresh GUID per call gives each created view model its own identifier.
            return (PlaceCommentsInfoViewModel)Create(System.Guid.NewGuid().ToString());
        }

        /// <summary>
        /// Called by IViewModelManager for creating a new PlaceCommentsInfo when we need a new ViewModel to read to.
        /// </summary>
        /// <returns>ViewModel for reading</returns>
        public override ViewModel CreateEmpty()
        {
            return new PlaceCommentsInfoViewModel(EventAggregator);
        }
        
        /// <summary>
        /// This method is called after the view has been resolved for the view model, views do not set up their BindingContext until
        /// they are activated.  This can be used to set up event handers.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public virtual void InitializePlaceCommentsInfo(PlaceCommentsInfoViewModel viewModel)
        {
            // Assigning Action replaces any earlier handler, so an override that sets its own must
            // do so after calling this base method.
            viewModel.LikeBtn.Action = LikeBtnHandler;
            viewModel.PlaceIdChange.Action = PlaceIdChangeHandler;
            viewModel.Commands.Action = CommandsHandler;
            viewModel.PosBtn.Action = PosBtnHandler;
            // Paired with the Remove in DisposingViewModel; the manager is what feeds
            // PlaceCommentsInfoViewModels.
            PlaceCommentsInfoViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// This method is called before creating a Model/ViewModel/View, normally it is called when the model was removed from a collection.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public override void  DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            PlaceCommentsInfoViewModelManager.Remove(viewModel);
        }

        
        /// <summary>
        /// Handles LikeBtn commands.
        /// </summary>
        public virtual void LikeBtn (PlaceCommentsInfoViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Handles PlaceIdChange commands.
        /// </summary>
        public virtual void PlaceIdChange (PlaceCommentsInfoViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Handles Commands commands.
        /// </summary>
        public virtual void Commands (PlaceCommentsInfoViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Handles PosBtn commands.
        /// </summary>
        public virtual void PosBtn (PlaceCommentsInfoViewModel viewModel)
        {
        }
        
        
        /// <summary>
        /// The base LikeBtn, PlaceIdChange, Commands and PosBtn bodies are empty, so these commands
        /// have no effect until a subclass overrides them.
        /// </summary>
        public virtual void LikeBtnHandler(LikeBtnCommand command)
        {
            
            // The as-cast yields null when Sender is unset or is another view model type, so
            // overrides must check for null.
            LikeBtn(command.Sender as PlaceCommentsInfoViewModel);
        }
        public virtual void PlaceIdChangeHandler(PlaceIdChangeCommand command)
        {
            
            PlaceIdChange(command.Sender as PlaceCommentsInfoViewModel);
        }
        public virtual void CommandsHandler(CommandsCommand command)
        {
            
            Commands(command.Sender as PlaceCommentsInfoViewModel);
        }
        public virtual void PosBtnHandler(PosBtnCommand command)
        {
            
            PosBtn(command.Sender as PlaceCommentsInfoViewModel);
        }
    }
}
