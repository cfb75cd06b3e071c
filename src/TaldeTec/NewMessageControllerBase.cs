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
    /// <summary>
    /// Tracks NewMessage view models and routes their HaveNewMessage command to an overridable
    /// method.
    /// </summary>
    public class NewMessageControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<NewMessageViewModel> _NewMessageViewModelManager;
        /// <summary>
        /// The manager is injected under the name "NewMessage" and must exist before Initialize
        /// runs.
        /// </summary>
        [uFrame.IOC.Inject("NewMessage")]
        public uFrame.MVVM.ViewModels.IViewModelManager<NewMessageViewModel> NewMessageViewModelManager
        {
            get
            {
                return _NewMessageViewModelManager;
            }
            set
            {
                _NewMessageViewModelManager = value;
            }
        }
        public System.Collections.Generic.IEnumerable<NewMessageViewModel> NewMessageViewModels
        {
            get
            {
                return NewMessageViewModelManager.ViewModels;
            }
        }
        public override void Setup()
        {
            base.Setup();
        }
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeNewMessage((NewMessageViewModel)viewModel);
        }
        public virtual NewMessageViewModel CreateNewMessage()
        {
            return (NewMessageViewModel)this.Create(System.Guid.NewGuid().ToString());
        }
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new NewMessageViewModel(this.EventAggregator);
        }
        public virtual void InitializeNewMessage(NewMessageViewModel viewModel)
        {
            // The command actions are wired before the view model is added to the manager.
            viewModel.HaveNewMessage.Action = HaveNewMessageHandler;
            NewMessageViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            NewMessageViewModelManager.Remove(viewModel);
        }
        /// <summary>
        /// Empty here; subclasses override to handle HaveNewMessage.
        /// </summary>
        public virtual void HaveNewMessage(NewMessageViewModel viewModel)
        {
        }
        public virtual void HaveNewMessageHandler(HaveNewMessageCommand command)
        {
            // The "as" cast gives null for a sender of another type.
            this.HaveNewMessage(command.Sender as NewMessageViewModel);
        }
    }
}
