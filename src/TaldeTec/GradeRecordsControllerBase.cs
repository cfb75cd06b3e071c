using System.Collections.Generic;
namespace TaldeTec
{
    using System;
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using UniRx;
    using uFrame.IOC;


    /// <summary>
    /// Base controller for point record list view models; it binds the command that fetches records
    /// and tracks each view model.
    /// </summary>
    public class GradeRecordsControllerBase : Controller
    {
    	
    	/// <summary>
    	/// The key must match the registered name of the manager.
    	/// </summary>
    	[Inject("GradeRecords")]
    	public IViewModelManager<GradeRecordsViewModel> GradeRecordsViewModelManager { get; set; }

        public IEnumerable<GradeRecordsViewModel> GradeRecordsViewModels
        {
            get { return GradeRecordsViewModelManager.ViewModels; }
        }

        public override void Setup()
        {
            base.Setup();
        }

        /// <summary>
        /// Override this method to customize how this controller initializes a ViewModel
        /// </summary>
        /// <param name="viewModel"></param>
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws for a view model of another type.
            InitializeGradeRecords((GradeRecordsViewModel)viewModel);
        }

        /// <summary>
        /// Convenience method for creating a ViewModel
        /// </summary>
        public virtual GradeRecordsViewModel CreateGradeRecords()
        {
            // A new GUID identifier is made on each call.
            return (GradeRecordsViewModel)Create(System.Guid.NewGuid().ToString());
        }

        public override ViewModel CreateEmpty()
        {
            return new GradeRecordsViewModel(EventAggregator);
        }

        /// <summary>
        /// This method initializes an instance of GradeRecordsViewModel
        /// </summary>
        /// <param name="viewModel">The viewModel that was just initialized.</param>
        /// <remarks>This method should be used to initialize any actions, or observables that is defined in the ViewModel.</remarks>
        public virtual void InitializeGradeRecords(GradeRecordsViewModel viewModel)
        {
            // The command is bound before the view model is added to the manager.
            viewModel.GetGradeRecords.Action = GetGradeRecordsHandler;
            GradeRecordsViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removal keeps disposed view models out of the manager's list.
            GradeRecordsViewModelManager.Remove(viewModel);
        }

        /// <summary>
        /// Provide an implementation for Get Grade Records here.
        /// </summary>
        public virtual void GetGradeRecords(GradeRecordsViewModel viewModel)
        {
        }

        public virtual void GetGradeRecordsHandler(GetGradeRecordsCommand command)
        {
            // A sender of another type arrives in the override as null.
            GetGradeRecords(command.Sender as GradeRecordsViewModel);
        }
    }
}
