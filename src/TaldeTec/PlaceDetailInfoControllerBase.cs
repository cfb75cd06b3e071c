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
    /// you need in a partial class in PlaceDetailInfoController.cs to avoid your changes getting overwritten.
    /// </summary>
    public class PlaceDetailInfoControllerBase : uFrame.MVVM.Controller
    {
        public PlaceDetailInfoControllerBase()
        {
        }
        
        /// <summary>
        /// The collection for the PlaceDetailInfoViewModels.  Use this to query all PlaceDetailInfoViewModels.
        /// This collection is optimized, so if you create or remove a collection it will be notified.
        /// </summary>
        [Inject("PlaceDetailInfo")]
        public uFrame.MVVM.ViewModels.IViewModelManager<PlaceDetailInfoViewModel> PlaceDetailInfoViewModelManager { get; set; }
        
        /// <summary>
        /// Gets all of the PlaceDetailInfoViewModel's that have been created
        /// </summary>
        public IEnumerable<PlaceDetailInfoViewModel> PlaceDetailInfoViewModels
        {
             get {
                // The manager is injected under the name "PlaceDetailInfo"; until then this
                // getter, Initialize and DisposingViewModel all dereference null.
                return PlaceDetailInfoViewModelManager.ViewModels;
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
            InitializePlaceDetailInfo((PlaceDetailInfoViewModel)viewModel);
        }

        /// <summary>
        /// If you need to do additional initialization before reading you can do so here.
        /// Become a PlaceDetailInfoViewModel, add it to the PlaceDetailInfoViewModelManager and set AppViewModel.PlaceDetailInfo to this PlaceDetailInfoViewModel.
        /// </summary>
        /// <returns>The  PlaceDetailInfoViewModel that was created.</returns>
        public virtual PlaceDetailInfoViewModel CreatePlaceDetailInfo()
        {
            // A fresh GUID per call gives each created view model its own identifier.
            return (PlaceDetailInfoViewModel)Create(System.Guid.NewGuid().ToString());
        }

        /// <summary>
        /// Called by IViewModelManager for creating a new PlaceDetailInfo when we need a new ViewModel to read to.
        /// </summary>
        /// <returns>ViewModel for reading</returns>
        public override ViewModel CreateEmpty()
        {
            return new PlaceDetailInfoViewModel(EventAggregator);
        }
        
        /// <summary>
        /// This method is called after the view has been resolved for the view model, views do not set up their BindingContext until
        /// they are activated.  This can be used to set up event handers.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public virtual void InitializePlaceDetailInfo(PlaceDetailInfoViewModel viewModel)
        {
            // Eight signals are routed here. LikeBtn, PosBtn and PlaceIdChange use the same
            // command types as the comments screen, but each controller wires only its own view
            // model's signals. Assigning Action replaces any earlier handler.
            viewModel.PlaceIdChange.Action = PlaceIdChangeHandler;
            viewModel.PosBtn.Action = PosBtnHandler;
            viewModel.AllIntroBtn.Action = AllIntroBtnHandler;
            viewModel.ExploreBtn.Action = ExploreBtnHandler;
            viewModel.AudioBtn.Action = AudioBtnHandler;
            viewModel.CommentBtn.Action = CommentBtnHandler;
            viewModel.BackBtn.Action = BackBtnHandler;
            viewModel.LikeBtn.Action = LikeBtnHandler;
            // Paired with the Remove in DisposingViewModel; the manager is what feeds
            // PlaceDetailInfoViewModels.
            PlaceDetailInfoViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// This method is called before creating a Model/ViewModel/View, normally it is called when the model was removed from a collection.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public override void  DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            PlaceDetailInfoViewModelManager.Remove(viewModel);
        }

        
        /// <summary>
        /// Handles PlaceIdChange commands.
        /// </summary>
        public virtual void PlaceIdChange (PlaceDetailInfoViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Handles PosBtn commands.
        /// </summary>
        public virtual void PosBtn (PlaceDetailInfoViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Handles AllIntroBtn commands.
        /// </summary>
        public virtual void AllIntroBtn (PlaceDetailInfoViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Handles ExploreBtn commands.
        /// </summary>
        public virtual void ExploreBtn (PlaceDetailInfoViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Handles AudioBtn commands.
        /// </summary>
        public virtual void AudioBtn (PlaceDetailInfoViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Handles CommentBtn commands.
        /// </summary>
        public virtual void CommentBtn (PlaceDetailInfoViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Handles BackBtn commands.
        /// </summary>
        public virtual void BackBtn (PlaceDetailInfoViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Handles LikeBtn commands.
        /// </summary>
        public virtual void LikeBtn (PlaceDetailInfoViewModel viewModel)
        {
        }
        
        
        /// <summary>
        /// Every handler forwards to a virtual method whose base body is empty, so a button does
        /// nothing until a subclass overrides the matching method.
        /// </summary>
        public virtual void PlaceIdChangeHandler(PlaceIdChangeCommand command)
        {
            
            // The as-cast yields null when Sender is unset or is another view model type, for
            // example a comments view model, so overrides must check for null.
            PlaceIdChange(command.Sender as PlaceDetailInfoViewModel);
        }
        public virtual void PosBtnHandler(PosBtnCommand command)
        {
            
            PosBtn(command.Sender as PlaceDetailInfoViewModel);
        }
        public virtual void AllIntroBtnHandler(AllIntroBtnCommand command)
        {
            
            AllIntroBtn(command.Sender as PlaceDetailInfoViewModel);
        }
        public virtual void ExploreBtnHandler(ExploreBtnCommand command)
        {
            
            ExploreBtn(command.Sender as PlaceDetailInfoViewModel);
        }
        public virtual void AudioBtnHandler(AudioBtnCommand command)
        {
            
            AudioBtn(command.Sender as PlaceDetailInfoViewModel);
        }
        public virtual void CommentBtnHandler(CommentBtnCommand command)
        {
            
            CommentBtn(command.Sender as PlaceDetailInfoViewModel);
        }
        public virtual void BackBtnHandler(BackBtnCommand command)
        {
            
            // BackBtn is empty in the base, so leaving this screen depends entirely on an
            // override.
            BackBtn(command.Sender as PlaceDetailInfoViewModel);
        }
        public virtual void LikeBtnHandler(LikeBtnCommand command)
        {
            
            LikeBtn(command.Sender as PlaceDetailInfoViewModel);
        }
    }
}
