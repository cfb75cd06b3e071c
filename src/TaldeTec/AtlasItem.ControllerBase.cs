/*
 * Registers AtlasItem view models in an injected manager and forwards their ClickPicture command
 * to this controller. CreateAtlasItem has the framework build one under a fresh GUID, and
 * CreateEmpty supplies the bare instance with the event aggregator. Initialize binds the command
 * and adds the item to the manager; DisposingViewModel removes it. A click travels from the
 * command's Action through ClickPictureHandler to the virtual ClickPicture, which does nothing
 * unless a subclass overrides it.
 */
using System;
using System.Collections.Generic;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.IOC;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class AtlasItemControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<AtlasItemViewModel> _AtlasItemViewModelManager;
        /// <summary>
        /// Injected under the "AtlasItem" name; registration, removal and AtlasItemViewModels all
        /// rely on it being set beforehand.
        /// </summary>
        [uFrame.IOC.Inject("AtlasItem")]
        public uFrame.MVVM.ViewModels.IViewModelManager<AtlasItemViewModel> AtlasItemViewModelManager
        {
            get
            {
                return _AtlasItemViewModelManager;
            }
            set
            {
                _AtlasItemViewModelManager = value;
            }
        }
        public System.Collections.Generic.IEnumerable<AtlasItemViewModel> AtlasItemViewModels
        {
            get
            {
#pragma warning disable
                return AtlasItemViewModelManager.ViewModels;
#pragma warning restore
            }
        }
        public override void Setup()
        {
            base.Setup();
        }
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast after base initialization throws when a view model of another type is
            // passed.
            InitializeAtlasItem((AtlasItemViewModel)viewModel);
        }
        public virtual AtlasItemViewModel CreateAtlasItem()
        {
            // Each call uses a new GUID string, keeping identifiers distinct.
            return (AtlasItemViewModel)this.Create(System.Guid.NewGuid().ToString());
        }
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new AtlasItemViewModel(this.EventAggregator);
        }
        public virtual void InitializeAtlasItem(AtlasItemViewModel viewModel)
        {
            // The action is bound before the item is added, so every listed item already forwards
            // clicks to this controller.
            viewModel.ClickPicture.Action = ClickPictureHandler;
            AtlasItemViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            AtlasItemViewModelManager.Remove(viewModel);
        }
        /// <summary>
        /// Empty hook; overrides receive the clicked item, or null if the sender was not an
        /// AtlasItemViewModel.
        /// </summary>
        public virtual void ClickPicture(AtlasItemViewModel viewModel)
        {
        }
        public virtual void ClickPictureHandler(ClickPictureCommand command)
        {
            // Using as rather than a cast means a foreign sender reaches ClickPicture as null
            // instead of throwing.
            this.ClickPicture(command.Sender as AtlasItemViewModel);
        }
    }
}
