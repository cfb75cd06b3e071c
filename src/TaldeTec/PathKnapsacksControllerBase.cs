/*
 * Base controller for the path knapsacks view model, built on the same pattern as the knapsacks
 * base. InitializePathKnapsacks binds the GetFigures and PathFigureCheck commands to handlers,
 * then registers the view model with the injected manager. DisposingViewModel unregisters it.
 * Handlers forward to empty virtual methods; GetFigures takes no argument, while PathFigureCheck
 * passes the command's int argument.
 */
namespace TaldeTec
{
    
    public class PathKnapsacksControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<PathKnapsacksViewModel> _PathKnapsacksViewModelManager;

        public PathKnapsacksControllerBase()
        {
        }

        /// <summary>
        /// The manager comes from the container under the name "PathKnapsacks"; it must be set
        /// before Initialize, which calls Add on it.
        /// </summary>
        [uFrame.IOC.InjectAttribute("PathKnapsacks")]
        public uFrame.MVVM.ViewModels.IViewModelManager<PathKnapsacksViewModel> PathKnapsacksViewModelManager
        {
            get
            {
                return this._PathKnapsacksViewModelManager;
            }
            set
            {
                this._PathKnapsacksViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<PathKnapsacksViewModel> PathKnapsacksViewModels
        {
            get
            {
                return this.PathKnapsacksViewModelManager.ViewModels;
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializePathKnapsacks(((PathKnapsacksViewModel)(viewModel)));
        }

        public virtual PathKnapsacksViewModel CreatePathKnapsacks()
        {
            // Each call uses a fresh GUID string as the identifier.
            return ((PathKnapsacksViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new PathKnapsacksViewModel(this.EventAggregator);
        }

        public virtual void InitializePathKnapsacks(PathKnapsacksViewModel viewModel)
        {
            // The actions are bound before the view model is added to the manager, so a registered
            // view model already has its commands wired.
            viewModel.GetFigures.Action = new System.Action<GetFiguresCommand>(this.GetFiguresHandler);
            viewModel.PathFigureCheck.Action = new System.Action<PathFigureCheckCommand>(this.PathFigureCheckHandler);
            PathKnapsacksViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            PathKnapsacksViewModelManager.Remove(viewModel);
        }

        public virtual void GetFigures(PathKnapsacksViewModel viewModel)
        {
        }

        public virtual void GetFiguresHandler(GetFiguresCommand command)
        {
            // Only the Sender is forwarded, cast with as; a Sender of another type arrives as
            // null.
            this.GetFigures(command.Sender as PathKnapsacksViewModel);
        }

        public virtual void PathFigureCheckHandler(PathFigureCheckCommand command)
        {
            // The int argument is passed on unchanged, along with the Sender cast with as.
            this.PathFigureCheck(command.Sender as PathKnapsacksViewModel, command.Argument);
        }

        public virtual void PathFigureCheck(PathKnapsacksViewModel viewModel, int arg)
        {
        }
    }
}
