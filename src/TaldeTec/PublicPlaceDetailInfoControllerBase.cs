namespace TaldeTec {
    using System;
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using uFrame.IOC;
    using uFrame.Kernel;
    using System.Collections.Generic;
    using UnityEngine.EventSystems;
    using uFrame.Kernel.Serialization;
    using ViewModelBase = uFrame.MVVM.ViewModels.ViewModel;
    
    
    /// <summary>
    /// This is a base class containing specific definitions for all generated methods being used for PublicPlaceDetailInfo controllers.
    /// The default (empty) virtual method commands have been set for clarity so that you can inherit from this class and override the
    /// specific methods that you need to.
    /// </summary>
    public class PublicPlaceDetailInfoControllerBase : uFrame.MVVM.Controller {
        
        /// <summary>
        /// Injected by the IOC container; null until then.
        /// </summary>
        private uFrame.MVVM.ViewModels.IViewModelManager<PublicPlaceDetailInfoViewModel> _PublicPlaceDetailInfoViewModelManager;
        
        /// <summary>
        /// Gets the view model data manager responsible for managing the associated PublicPlaceDetailInfoViewModels's.
        /// </summary>
        /// <remarks>
        /// This Property getter is decorated with an inject attribute for the IOC.
        /// </remarks>
        [uFrame.IOC.Inject("PublicPlaceDetailInfo")]
        public uFrame.MVVM.ViewModels.IViewModelManager<PublicPlaceDetailInfoViewModel> PublicPlaceDetailInfoViewModelManager {
            get {
                return _PublicPlaceDetailInfoViewModelManager;
            }
            set {
                _PublicPlaceDetailInfoViewModelManager = value;
            }
        }
        
        /// <summary>
        /// A collection of all the associated PublicPlaceDetailInfoViewModels.
        /// </summary>
        public System.Collections.Generic.IEnumerable<PublicPlaceDetailInfoViewModel> PublicPlaceDetailInfoViewModels {
            get {
                // The manager's live collection; it throws if the manager is missing.
                return PublicPlaceDetailInfoViewModelManager.ViewModels;
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        /// <summary>
        /// Initializes the specified view model, this method is called when a view first becomes associated to a PublicPlaceDetailInfoViewModels.
        /// This is a good entry point to initialize the view model to default values.
        /// </summary>
        /// <param name='viewModel'>The instance of PublicPlaceDetailInfoViewModels associated to the view being shown.</param>
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            // Throws on a view model that is not a PublicPlaceDetailInfoViewModel.
            this.InitializePublicPlaceDetailInfo(((PublicPlaceDetailInfoViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Creats an PublicPlaceDetailInfo ViewModel.
        /// </summary>
        public virtual PublicPlaceDetailInfoViewModel CreatePublicPlaceDetailInfo() {
            // A new GUID per call keeps identifiers unique.
            return ((PublicPlaceDetailInfoViewModel)(this.Create(Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new PublicPlaceDetailInfoViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Extra Initialization method for a PublicPlaceDetailInfoViewModel.
        /// </summary>
        /// <param name='viewModel'>
        /// The view model that was created during the create method.
        /// </param>
        public virtual void InitializePublicPlaceDetailInfo(PublicPlaceDetailInfoViewModel viewModel) {
            // The command actions are wired here; without this call the IdChange and BackBtn
            // commands reach no handler.
            viewModel.IdChange.Action = this.IdChangeHandler;
            viewModel.BackBtn.Action = this.BackBtnHandler;
            // Added only after the commands are wired, so a listed view model already has its
            // handlers.
            this.PublicPlaceDetailInfoViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            // Drops the disposed view model from the manager.
            this.PublicPlaceDetailInfoViewModelManager.Remove(viewModel);
        }

        /// <summary>
        /// Empty hooks for subclasses; they receive null when the command sender is not a
        /// PublicPlaceDetailInfoViewModel.
        /// </summary>
        public virtual void IdChange(PublicPlaceDetailInfoViewModel viewModel) {
        }
        
        public virtual void BackBtn(PublicPlaceDetailInfoViewModel viewModel) {
        }
        
        public virtual void IdChangeHandler(IdChangeCommand command) {
            // The "as" cast yields null instead of throwing for another sender type, so overrides
            // must handle null.
            IdChange((command.Sender as PublicPlaceDetailInfoViewModel));
        }
        
        public virtual void BackBtnHandler(BackBtnCommand command) {
            // Same cast as above; a mismatched sender reaches BackBtn as null.
            BackBtn((command.Sender as PublicPlaceDetailInfoViewModel));
        }
    }
}
