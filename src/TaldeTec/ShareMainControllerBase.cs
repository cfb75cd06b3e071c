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
    /// Tracks ShareMain view models and routes their share, pop and back commands to overridable
    /// methods.
    /// </summary>
    public class ShareMainControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<ShareMainViewModel> _ShareMainViewModelManager;
        /// <summary>
        /// The manager is injected under the name "ShareMain" and must exist before Initialize
        /// runs.
        /// </summary>
        [uFrame.IOC.Inject("ShareMain")]
        public uFrame.MVVM.ViewModels.IViewModelManager<ShareMainViewModel> ShareMainViewModelManager
        {
            get
            {
                return _ShareMainViewModelManager;
            }
            set
            {
                _ShareMainViewModelManager = value;
            }
        }
        public System.Collections.Generic.IEnumerable<ShareMainViewModel> ShareMainViewModels
        {
            get
            {
                return ShareMainViewModelManager.ViewModels;
            }
        }
        public override void Setup()
        {
            base.Setup();
        }
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeShareMain((ShareMainViewModel)viewModel);
        }
        public virtual ShareMainViewModel CreateShareMain()
        {
            return (ShareMainViewModel)this.Create(System.Guid.NewGuid().ToString());
        }
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new ShareMainViewModel(this.EventAggregator);
        }
        public virtual void InitializeShareMain(ShareMainViewModel viewModel)
        {
            // The command actions are wired before the view model is added to the manager.
            viewModel.ShareQQ.Action = ShareQQHandler;
            viewModel.ShareWX.Action = ShareWXHandler;
            viewModel.ShareWEIBO.Action = ShareWEIBOHandler;
            viewModel.ShareWXFriend.Action = ShareWXFriendHandler;
            viewModel.Pop.Action = PopHandler;
            viewModel.BackBtn.Action = BackBtnHandler;
            ShareMainViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            ShareMainViewModelManager.Remove(viewModel);
        }
        /// <summary>
        /// Empty here; subclasses override to handle ShareQQ.
        /// </summary>
        public virtual void ShareQQ(ShareMainViewModel viewModel)
        {
        }
        public virtual void ShareQQHandler(ShareQQCommand command)
        {
            // The "as" cast gives null for a sender of another type.
            this.ShareQQ(command.Sender as ShareMainViewModel);
        }
        /// <summary>
        /// Empty here; subclasses override to handle ShareWX.
        /// </summary>
        public virtual void ShareWX(ShareMainViewModel viewModel)
        {
        }
        public virtual void ShareWXHandler(ShareWXCommand command)
        {
            // The "as" cast gives null for a sender of another type.
            this.ShareWX(command.Sender as ShareMainViewModel);
        }
        /// <summary>
        /// Empty here; subclasses override to handle ShareWEIBO.
        /// </summary>
        public virtual void ShareWEIBO(ShareMainViewModel viewModel)
        {
        }
        public virtual void ShareWEIBOHandler(ShareWEIBOCommand command)
        {
            // The "as" cast gives null for a sender of another type.
            this.ShareWEIBO(command.Sender as ShareMainViewModel);
        }
        /// <summary>
        /// Empty here; subclasses override to handle ShareWXFriend.
        /// </summary>
        public virtual void ShareWXFriend(ShareMainViewModel viewModel)
        {
        }
        public virtual void ShareWXFriendHandler(ShareWXFriendCommand command)
        {
            // The "as" cast gives null for a sender of another type.
            this.ShareWXFriend(command.Sender as ShareMainViewModel);
        }
        /// <summary>
        /// Empty here; subclasses override to handle Pop.
        /// </summary>
        public virtual void Pop(ShareMainViewModel viewModel)
        {
        }
        public virtual void PopHandler(PopCommand command)
        {
            // The "as" cast gives null for a sender of another type.
            this.Pop(command.Sender as ShareMainViewModel);
        }
        /// <summary>
        /// Empty here; subclasses override to handle BackBtn.
        /// </summary>
        public virtual void BackBtn(ShareMainViewModel viewModel)
        {
        }
        public virtual void BackBtnHandler(BackBtnCommand command)
        {
            // The "as" cast gives null for a sender of another type.
            this.BackBtn(command.Sender as ShareMainViewModel);
        }
    }
}
