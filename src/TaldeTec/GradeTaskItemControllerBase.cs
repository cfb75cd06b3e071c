/*
 * Base controller for grade-task item view models: it keeps them in an injected manager and routes
 * their two commands to overridable hooks. Initialize casts the view model and calls
 * InitializeGradeTaskItem, which binds ClickGradeTask and GetGradeTasks to their handlers and adds
 * the model to the manager; DisposingViewModel removes it again. Each handler passes the command's
 * sender to the matching hook, which stays empty until a subclass overrides it.
 */
using System;
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.Kernel;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class GradeTaskItemControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager<GradeTaskItemViewModel> _GradeTaskItemViewModelManager;

        /// <summary>
        /// The container resolves this under the key "GradeTaskItem". The members that use it throw
        /// NullReferenceException if nothing was injected.
        /// </summary>
        [uFrame.IOC.Inject("GradeTaskItem")]
        public IViewModelManager<GradeTaskItemViewModel> GradeTaskItemViewModelManager
        {
            get { return _GradeTaskItemViewModelManager; }
            set { _GradeTaskItemViewModelManager = value; }
        }

        public IEnumerable<GradeTaskItemViewModel> GradeTaskItemViewModels
        {
            get { return GradeTaskItemViewModelManager.ViewModels; }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // A view model of any other type makes this cast throw InvalidCastException.
            InitializeGradeTaskItem((GradeTaskItemViewModel)viewModel);
        }

        public virtual GradeTaskItemViewModel CreateGradeTaskItem()
        {
            // A fresh GUID string is passed as the identifier, so each call gets a distinct one.
            return (GradeTaskItemViewModel)Create(Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new GradeTaskItemViewModel(EventAggregator);
        }

        public virtual void InitializeGradeTaskItem(GradeTaskItemViewModel viewModel)
        {
            viewModel.ClickGradeTask.Action = ClickGradeTaskHandler;
            viewModel.GetGradeTasks.Action = GetGradeTasksHandler;
            GradeTaskItemViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            GradeTaskItemViewModelManager.Remove(viewModel);
        }
        public virtual void ClickGradeTask(GradeTaskItemViewModel viewModel)
        {
        }
        public virtual void GetGradeTasks(GradeTaskItemViewModel viewModel)
        {
        }
        public virtual void ClickGradeTaskHandler(ClickGradeTaskCommand command)
        {
            // The as-cast yields null when the sender is not a GradeTaskItemViewModel, and the
            // hook then receives null.
            ClickGradeTask(command.Sender as GradeTaskItemViewModel);
        }
        public virtual void GetGradeTasksHandler(GetGradeTasksCommand command)
        {
            GetGradeTasks(command.Sender as GradeTaskItemViewModel);
        }
    }
}
