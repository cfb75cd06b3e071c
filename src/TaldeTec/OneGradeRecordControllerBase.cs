/*
 * Base controller for single grade-record view models. Each initialized model has its Commands
 * command bound to CommandsHandler and is added to the manager injected under "OneGradeRecord",
 * and disposal removes it after the base cleanup. The handler passes the sender on to the empty
 * Commands hook for a subclass to fill in.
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
    public class OneGradeRecordControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager<OneGradeRecordViewModel> _OneGradeRecordViewModelManager;

        [uFrame.IOC.Inject("OneGradeRecord")]
        public IViewModelManager<OneGradeRecordViewModel> OneGradeRecordViewModelManager
        {
            get { return _OneGradeRecordViewModelManager; }
            set { _OneGradeRecordViewModelManager = value; }
        }

        public IEnumerable<OneGradeRecordViewModel> OneGradeRecordViewModels
        {
            get { return OneGradeRecordViewModelManager.ViewModels; }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Any view model that is not a OneGradeRecordViewModel makes this cast throw
            // InvalidCastException.
            InitializeOneGradeRecord((OneGradeRecordViewModel)viewModel);
        }

        public virtual OneGradeRecordViewModel CreateOneGradeRecord()
        {
            // Each call supplies a new GUID string as the identifier.
            return (OneGradeRecordViewModel)Create(Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new OneGradeRecordViewModel(EventAggregator);
        }

        public virtual void InitializeOneGradeRecord(OneGradeRecordViewModel viewModel)
        {
            viewModel.Commands.Action = CommandsHandler;
            OneGradeRecordViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            OneGradeRecordViewModelManager.Remove(viewModel);
        }
        public virtual void Commands(OneGradeRecordViewModel viewModel)
        {
        }
        public virtual void CommandsHandler(CommandsCommand command)
        {
            // The sender is cast with as, so a sender of another type arrives as null.
            Commands(command.Sender as OneGradeRecordViewModel);
        }
    }
}
