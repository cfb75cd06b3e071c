/*
 * Controller that creates, tracks and serves CollectExchange view models. Creation goes through
 * Create with a fresh GUID identifier, which relies on CreateEmpty. Initialize then wires the view
 * model's RefreshData and ExChangeItem commands to the handlers here and adds it to the injected
 * manager, and DisposingViewModel takes it out again. An executed command flows from its Action to
 * the matching handler and then to the virtual RefreshData or ExChangeItem. Both are empty here,
 * so any behaviour comes from overrides.
 */
namespace TaldeTec
{
    using UnityEngine;
    using System.Collections;
    using uFrame.MVVM;
    using uFrame.IOC;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using System.Collections.Generic;
    using System.Linq;
    using TaldeTec;
    using uFrame.Kernel;

    #pragma warning disable

    public class CollectExchangeControllerBase : Controller
    {
        private IViewModelManager<CollectExchangeViewModel> _CollectExchangeViewModelManager;

        /// <summary>
        /// The container fills this with the manager registered under the name "CollectExchange".
        /// Every member that touches the manager depends on this injection having happened.
        /// </summary>
        [Inject("CollectExchange")]
        public IViewModelManager<CollectExchangeViewModel> CollectExchangeViewModelManager {
            get {
                return _CollectExchangeViewModelManager;
            }
            set {
                _CollectExchangeViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Reads the manager's list directly, so it reflects the adds and removes made by
        /// InitializeCollectExchange and DisposingViewModel.
        /// </summary>
        public System.Collections.Generic.IEnumerable<CollectExchangeViewModel> CollectExchangeViewModels {
            get {
                return CollectExchangeViewModelManager.ViewModels;
            }
        }

        public override void Setup() 
        {
            base.Setup();
        }

        /// <summary>
        /// Custom Initialization for CollectExchangeViewModel
        /// </summary>
        public override void Initialize(ViewModel viewModel) 
        {
            base.Initialize(viewModel);
            InitializeCollectExchange((CollectExchangeViewModel)viewModel);
        }
        
        public virtual CollectExchangeViewModel CreateCollectExchange() {
            // A new GUID string gives each call a distinct identifier. The result is cast because
            // Create returns the base ViewModel built by CreateEmpty.
            return ((CollectExchangeViewModel)(Create(System.Guid.NewGuid().ToString())));
        }
        
        /// <summary>
        /// Create the CollectExchange ViewModel, and return the base.
        /// </summary>
        /// <returns></returns>
        public override ViewModel CreateEmpty()
        {
            return new CollectExchangeViewModel(EventAggregator);
        }
        
        /// <summary>
        /// Assigning Action replaces any previous handler on the command rather than adding a
        /// second one.
        /// </summary>
        public virtual void InitializeCollectExchange(CollectExchangeViewModel viewModel) {
            viewModel.RefreshData.Action = (arg) => this.RefreshDataHandler(arg);
            viewModel.ExChangeItem.Action = (arg) => this.ExChangeItemHandler(arg);
            CollectExchangeViewModelManager.Add(viewModel);
        }

        /// <summary>
        /// Remove the ViewModel from it's collection when it's being deleted
        /// </summary>
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            CollectExchangeViewModelManager.Remove(viewModel);
        }
        
        public virtual void RefreshDataHandler(RefreshDataCommand command) {
            // Sender is cast with as, so a sender of any other type reaches RefreshData as null.
            // ExChangeItemHandler below behaves the same way.
            this.RefreshData(command.Sender as CollectExchangeViewModel, command.Argument);
        }
        
        public virtual void ExChangeItemHandler(ExChangeItemCommand command) {
            this.ExChangeItem(command.Sender as CollectExchangeViewModel, command.Argument);
        }

        public virtual void RefreshData(CollectExchangeViewModel viewModel, bool arg) {
        }
        
        public virtual void ExChangeItem(CollectExchangeViewModel viewModel, int arg) {
        }
    }
    #pragma warning restore
}
