using System;
using Assets.Code.MessageCenter.Services;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using TaldeTec;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// The controller class for GradeTask
    /// </summary>
    public class GradeTaskControllerBase : Controller
    {
        private IViewModelManager<GradeTaskViewModel> _GradeTaskViewModelManager;
        
        public GradeTaskControllerBase()
        {
        }
        
        /// <summary>
        /// Injected under the key "GradeTask"; every other member reads this manager, so it must be
        /// set first.
        /// </summary>
        [Inject("GradeTask")]
        public IViewModelManager<GradeTaskViewModel> GradeTaskViewModelManager
        {
            get { return _GradeTaskViewModelManager; }
            set { _GradeTaskViewModelManager = value; }
        }

        /// <summary>
        /// The list of all GradeTaskViewModels, iterate on this
        /// to update all instances of GradeTaskViewModel.
        /// </summary>
        public System.Collections.Generic.IEnumerable<GradeTaskViewModel> GradeTaskViewModels
        {
            get { return GradeTaskViewModelManager.ViewModels; }
        }
    
        public override void Setup()
        {
            base.Setup();
        }

        /// <summary>
        /// Initialize will get called right after the ViewModel is constructed and bound
        /// events are setup. 
        /// </summary>
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws if this controller is given a view model that is not a
            // GradeTaskViewModel.
            InitializeGradeTask((GradeTaskViewModel)viewModel);
        }

        /// <summary>
        /// Creates a new GradeTaskViewModel and adds it to the GradeTaskViewModelManager.
        /// </summary>
        public virtual GradeTaskViewModel CreateGradeTask()
        {
            // A new GUID is the identifier, so each call makes a distinct view model.
            return (GradeTaskViewModel)Create(Guid.NewGuid().ToString());
        }

        /// <summary>
        /// Calling this will cause an empty view model to be created.  
        /// There should never be a need to call this directly, but it is here to balance the
        /// Initialize and Dispose calls.
        /// </summary>
        public override ViewModel CreateEmpty()
        {
            return new GradeTaskViewModel(EventAggregator);
        }

        /// <summary>
        /// Initialize GradeTask here, this will get called before the ViewModel is setup.
        /// </summary>
        public virtual void InitializeGradeTask(GradeTaskViewModel viewModel)
        {
            // Connects the command to this controller before the view model is added to the
            // manager.
            viewModel.GetGradeTask.Action = GetGradeTaskHandler;
            GradeTaskViewModelManager.Add(viewModel);
        }


        public override void DisposingViewModel(ViewModel viewModel)
        {
            // Removes the view model from the manager, balancing the Add in InitializeGradeTask.
            base.DisposingViewModel(viewModel);
            GradeTaskViewModelManager.Remove(viewModel);
        }
    
        /// <summary>
        /// Handler for GetGradeTask execution
        /// </summary>
        public virtual void GetGradeTask(GradeTaskViewModel viewModel)
        {
        }
    
        /// <summary>
        /// Handler for GetGradeTask execution
        /// </summary>
        public virtual void GetGradeTaskHandler(GetGradeTaskCommand command)
        {
            // Sender comes from the command; if it is not a GradeTaskViewModel, GetGradeTask gets
            // null.
            GetGradeTask(command.Sender as GradeTaskViewModel);
        }
    }
}
