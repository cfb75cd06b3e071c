/*
 * Base controller for the my-grade GUI view model: it registers each initialized model in the
 * manager injected under "MyGradeGui" and routes its GetChangeItems and GetRecords commands to
 * virtual hooks. InitializeMyGradeGui binds each command's action to its handler before adding the
 * model, and DisposingViewModel removes the model after the base cleanup. Both hooks are empty, so
 * the commands do nothing until a subclass overrides them.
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
    public class MyGradeGuiControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager<MyGradeGuiViewModel> _MyGradeGuiViewModelManager;

        [uFrame.IOC.Inject("MyGradeGui")]
        public IViewModelManager<MyGradeGuiViewModel> MyGradeGuiViewModelManager
        {
            get { return _MyGradeGuiViewModelManager; }
            set { _MyGradeGuiViewModelManager = value; }
        }

        public IEnumerable<MyGradeGuiViewModel> MyGradeGuiViewModels
        {
            get { return MyGradeGuiViewModelManager.ViewModels; }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException if the model is of another type.
            InitializeMyGradeGui((MyGradeGuiViewModel)viewModel);
        }

        public virtual MyGradeGuiViewModel CreateMyGradeGui()
        {
            // A new GUID string serves as the identifier, so repeated calls never share one.
            return (MyGradeGuiViewModel)Create(Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new MyGradeGuiViewModel(EventAggregator);
        }

        public virtual void InitializeMyGradeGui(MyGradeGuiViewModel viewModel)
        {
            viewModel.GetChangeItems.Action = GetChangeItemsHandler;
            viewModel.GetRecords.Action = GetRecordsHandler;
            MyGradeGuiViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            MyGradeGuiViewModelManager.Remove(viewModel);
        }
        public virtual void GetChangeItems(MyGradeGuiViewModel viewModel)
        {
        }
        public virtual void GetRecords(MyGradeGuiViewModel viewModel)
        {
        }
        public virtual void GetChangeItemsHandler(GetChangeItemsCommand command)
        {
            // This uses an as-cast, so a sender of another type reaches GetChangeItems as null.
            // GetRecordsHandler does the same.
            GetChangeItems(command.Sender as MyGradeGuiViewModel);
        }
        public virtual void GetRecordsHandler(GetRecordsCommand command)
        {
            GetRecords(command.Sender as MyGradeGuiViewModel);
        }
    }
}
