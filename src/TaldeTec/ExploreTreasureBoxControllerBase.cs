namespace TaldeTec
{
    using System.Collections.Generic;
    using System;
    using UniRx;
    using UnityEngine;

    /// <summary>
    /// This class provides a base for the ExploreTreasureBoxController class, which could contains Generator only code.  You should not modify this class.  To add/override methods, modify the ExploreTreasureBoxController class instead.

    /// </summary>
    public class ExploreTreasureBoxControllerBase : uFrame.MVVM.Controller
    {
        /// <summary>
        /// Filled through the injected property below. Every member that reads the manager assumes
        /// injection has already happened.
        /// </summary>
        private uFrame.MVVM.ViewModels.IViewModelManager<ExploreTreasureBoxViewModel> _ExploreTreasureBoxViewModelManager;

        public ExploreTreasureBoxControllerBase()
        {
        }

        /// <summary>
        /// Injected under the name "ExploreTreasureBox". If nothing is bound under that name, the
        /// field stays null and every use of the manager below throws NullReferenceException.
        /// </summary>
        [uFrame.IOC.Inject("ExploreTreasureBox")]
        public uFrame.MVVM.ViewModels.IViewModelManager<ExploreTreasureBoxViewModel> ExploreTreasureBoxViewModelManager
        {
            get
            {
                return _ExploreTreasureBoxViewModelManager;
            }
            set
            {
                _ExploreTreasureBoxViewModelManager = value;
            }
        }
        
        /// <summary>
        /// The ViewModels collection contains all ViewModel instances associated with this controller
        /// </summary>
        public IEnumerable<ExploreTreasureBoxViewModel> ExploreTreasureBoxViewModels
        {
            get
            {
                // Returns the manager's collection directly, so callers see later additions and
                // removals.
                return ExploreTreasureBoxViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();

        }
        
        /// <summary>
        /// Used to initialize a viewModel after it is created, mainly by using the CreateViewModel method.
        /// </summary>
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            
            // This is a direct cast, so a view model of any other type throws InvalidCastException
            // here instead of being skipped.
            this.InitializeExploreTreasureBox((ExploreTreasureBoxViewModel)viewModel);
        }
        
        public virtual ExploreTreasureBoxViewModel CreateExploreTreasureBox()
        {
            // A new GUID string is passed as the identifier on each call, so two calls never share
            // one.
            return (ExploreTreasureBoxViewModel)Create(System.Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            // Hands the controller's EventAggregator to the new view model, so both publish on the
            // same aggregator.
            return new ExploreTreasureBoxViewModel(EventAggregator);
        }
        
        public virtual void InitializeExploreTreasureBox(ExploreTreasureBoxViewModel viewModel)
        {
            // Points the command at the overridable handler. An override of this method must call
            // the base, or the command loses its action and the model is never added to the
            // manager.
            viewModel.OpenBox.Action = OpenBoxHandler;
            ExploreTreasureBoxViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);

            // Removal happens after the base disposal, so the model is still listed while that
            // runs.
            ExploreTreasureBoxViewModelManager.Remove(viewModel);
        }

        /// <summary>
        /// Handler for OpenBox Command.
        /// </summary>
        public virtual void OpenBox(ExploreTreasureBoxViewModel viewModel)
        {
        }

        /// <summary>
        /// Sender is cast with "as", so OpenBox receives null when the sender is not an
        /// ExploreTreasureBoxViewModel. Overrides of OpenBox must allow for null.
        /// </summary>
        public virtual void OpenBoxHandler(OpenBoxCommand command)
        {
          
            OpenBox(command.Sender as ExploreTreasureBoxViewModel);
        }
    }
}
