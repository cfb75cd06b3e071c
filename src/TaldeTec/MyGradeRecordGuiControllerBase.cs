/*
 * Base controller for the grade-record GUI view model, with a single command.
 * InitializeMyGradeRecordGui points GetMyGradeRecords at its handler and adds the model to the
 * manager injected under "MyGradeRecordGui", and DisposingViewModel removes it after the base
 * cleanup. The handler forwards the command's sender to the GetMyGradeRecords hook, which is empty
 * until overridden.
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
    public class MyGradeRecordGuiControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager<MyGradeRecordGuiViewModel> _MyGradeRecordGuiViewModelManager;

        [uFrame.IOC.Inject("MyGradeRecordGui")]
        public IViewModelManager<MyGradeRecordGuiViewModel> MyGradeRecordGuiViewModelManager
        {
            get { return _MyGradeRecordGuiViewModelManager; }
            set { _MyGradeRecordGuiViewModelManager = value; }
        }

        public IEnumerable<MyGradeRecordGuiViewModel> MyGradeRecordGuiViewModels
        {
            // Throws NullReferenceException if the manager was never injected.
            get { return MyGradeRecordGuiViewModelManager.ViewModels; }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Throws InvalidCastException for any other view model type.
            InitializeMyGradeRecordGui((MyGradeRecordGuiViewModel)viewModel);
        }

        public virtual MyGradeRecordGuiViewModel CreateMyGradeRecordGui()
        {
            return (MyGradeRecordGuiViewModel)Create(Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new MyGradeRecordGuiViewModel(EventAggregator);
        }

        public virtual void InitializeMyGradeRecordGui(MyGradeRecordGuiViewModel viewModel)
        {
            viewModel.GetMyGradeRecords.Action = GetMyGradeRecordsHandler;
            MyGradeRecordGuiViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            MyGradeRecordGuiViewModelManager.Remove(viewModel);
        }
        public virtual void GetMyGradeRecords(MyGradeRecordGuiViewModel viewModel)
        {
        }
        public virtual void GetMyGradeRecordsHandler(GetMyGradeRecordsCommand command)
        {
            // The as-cast gives null for a sender of another type, and the hook receives that
            // null.
            GetMyGradeRecords(command.Sender as MyGradeRecordGuiViewModel);
        }
    }
}
