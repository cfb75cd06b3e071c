/*
 * Base controller that binds a knapsacks view model's three commands to virtual methods and tracks
 * live view models in an injected manager. Initialize casts the view model and calls
 * InitializeKnapsacks. That method sets each command's Action before adding the view model to the
 * manager, and DisposingViewModel removes it again. Each handler unpacks the command's Sender and
 * Argument and calls an empty virtual method that a subclass overrides. The manager must be
 * injected before any view model is initialized.
 */
namespace TaldeTec
{
    
    public class KnapsacksControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<KnapsacksViewModel> _KnapsacksViewModelManager;

        public KnapsacksControllerBase()
        {
        }

        /// <summary>
        /// Injection resolves the manager registered under the name "Knapsacks".
        /// </summary>
        [uFrame.IOC.InjectAttribute("Knapsacks")]
        public uFrame.MVVM.ViewModels.IViewModelManager<KnapsacksViewModel> KnapsacksViewModelManager
        {
            get
            {
                return this._KnapsacksViewModelManager;
            }
            set
            {
                this._KnapsacksViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<KnapsacksViewModel> KnapsacksViewModels
        {
            get
            {
                // Reads the manager's collection directly, so it reflects view models added and
                // removed by Initialize and DisposingViewModel.
                return this.KnapsacksViewModelManager.ViewModels;
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeKnapsacks(((KnapsacksViewModel)(viewModel)));
        }

        public virtual KnapsacksViewModel CreateKnapsacks()
        {
            // A new GUID string is passed as the identifier, so every call requests a view model
            // under a distinct id.
            return ((KnapsacksViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            // The view model receives this controller's EventAggregator.
            return new KnapsacksViewModel(this.EventAggregator);
        }

        public virtual void InitializeKnapsacks(KnapsacksViewModel viewModel)
        {
            viewModel.GetKnapsacks.Action = new System.Action<GetKnapsacksCommand>(this.GetKnapsacksHandler);
            viewModel.FigureCheck.Action = new System.Action<FigureCheckCommand>(this.FigureCheckHandler);
            viewModel.ChangeFigures.Action = new System.Action<ChangeFiguresCommand>(this.ChangeFiguresHandler);
            KnapsacksViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            KnapsacksViewModelManager.Remove(viewModel);
        }

        public virtual void GetKnapsacksHandler(GetKnapsacksCommand command)
        {
            // The cast uses as, so a Sender of another type reaches GetKnapsacks as null.
            this.GetKnapsacks(command.Sender as KnapsacksViewModel, command.Argument);
        }

        public virtual void FigureCheckHandler(FigureCheckCommand command)
        {
            this.FigureCheck(command.Sender as KnapsacksViewModel, command.Argument);
        }

        public virtual void ChangeFiguresHandler(ChangeFiguresCommand command)
        {
            this.ChangeFigures(command.Sender as KnapsacksViewModel, command.Argument);
        }

        public virtual void GetKnapsacks(KnapsacksViewModel viewModel, int arg)
        {
        }

        public virtual void FigureCheck(KnapsacksViewModel viewModel, int arg)
        {
        }

        public virtual void ChangeFigures(KnapsacksViewModel viewModel, int arg)
        {
        }
    }
}
