/*
 * Base controller for the set-meal show view model. Initialize casts the view model and calls
 * InitializeSetMealShow, which binds the single RefreshSetMealShow command and registers the view
 * model with the injected manager. DisposingViewModel removes it. The handler forwards the Sender
 * and int argument to an empty virtual method for a subclass to fill in.
 */
namespace TaldeTec
{
    
    public class SetMealShowControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<SetMealShowViewModel> _SetMealShowViewModelManager;

        public SetMealShowControllerBase()
        {
        }

        /// <summary>
        /// Injection resolves the manager registered as "SetMealShow"; the Add and Remove calls
        /// below need it set.
        /// </summary>
        [uFrame.IOC.InjectAttribute("SetMealShow")]
        public uFrame.MVVM.ViewModels.IViewModelManager<SetMealShowViewModel> SetMealShowViewModelManager
        {
            get
            {
                return this._SetMealShowViewModelManager;
            }
            set
            {
                this._SetMealShowViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<SetMealShowViewModel> SetMealShowViewModels
        {
            get
            {
                return this.SetMealShowViewModelManager.ViewModels;
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeSetMealShow(((SetMealShowViewModel)(viewModel)));
        }

        public virtual SetMealShowViewModel CreateSetMealShow()
        {
            // A new GUID string names each created view model.
            return ((SetMealShowViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new SetMealShowViewModel(this.EventAggregator);
        }

        public virtual void InitializeSetMealShow(SetMealShowViewModel viewModel)
        {
            // The action is set first, then the view model is registered with the manager.
            viewModel.RefreshSetMealShow.Action = new System.Action<RefreshSetMealShowCommand>(this.RefreshSetMealShowHandler);
            SetMealShowViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            SetMealShowViewModelManager.Remove(viewModel);
        }

        public virtual void RefreshSetMealShowHandler(RefreshSetMealShowCommand command)
        {
            // The cast uses as, so a Sender of another type reaches RefreshSetMealShow as null.
            this.RefreshSetMealShow(command.Sender as SetMealShowViewModel, command.Argument);
        }

        public virtual void RefreshSetMealShow(SetMealShowViewModel viewModel, int arg)
        {
        }
    }
}
