/*
 * Base controller for the player-settings GUI view model: it wires three commands, for music
 * value, voice value and shake, to handlers and keeps initialized models in the manager injected
 * under "PlayerSettingGui". Initialize casts the model and calls InitializePlayerSettingGui, which
 * sets each command's action before adding the model; DisposingViewModel runs the base cleanup and
 * then removes the model. Each handler forwards the command's sender to a matching hook, and all
 * three hooks are empty until overridden.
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
    public class PlayerSettingGuiControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager<PlayerSettingGuiViewModel> _PlayerSettingGuiViewModelManager;

        [uFrame.IOC.Inject("PlayerSettingGui")]
        public IViewModelManager<PlayerSettingGuiViewModel> PlayerSettingGuiViewModelManager
        {
            get { return _PlayerSettingGuiViewModelManager; }
            set { _PlayerSettingGuiViewModelManager = value; }
        }

        public IEnumerable<PlayerSettingGuiViewModel> PlayerSettingGuiViewModels
        {
            // Reads through the injected manager, so it throws NullReferenceException when none
            // was injected.
            get { return PlayerSettingGuiViewModelManager.ViewModels; }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Throws InvalidCastException when the view model is not a PlayerSettingGuiViewModel.
            InitializePlayerSettingGui((PlayerSettingGuiViewModel)viewModel);
        }

        public virtual PlayerSettingGuiViewModel CreatePlayerSettingGui()
        {
            // A fresh GUID string becomes the identifier of each created model.
            return (PlayerSettingGuiViewModel)Create(Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new PlayerSettingGuiViewModel(EventAggregator);
        }

        public virtual void InitializePlayerSettingGui(PlayerSettingGuiViewModel viewModel)
        {
            viewModel.SetMusicValue.Action = SetMusicValueHandler;
            viewModel.SetVoiceValue.Action = SetVoiceValueHandler;
            viewModel.SetEnableShake.Action = SetEnableShakeHandler;
            PlayerSettingGuiViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            PlayerSettingGuiViewModelManager.Remove(viewModel);
        }
        public virtual void SetMusicValue(PlayerSettingGuiViewModel viewModel)
        {
        }
        public virtual void SetVoiceValue(PlayerSettingGuiViewModel viewModel)
        {
        }
        public virtual void SetEnableShake(PlayerSettingGuiViewModel viewModel)
        {
        }
        public virtual void SetMusicValueHandler(SetMusicValueCommand command)
        {
            // The as-cast turns a sender of another type into null before the hook sees it. The
            // other two handlers do the same.
            SetMusicValue(command.Sender as PlayerSettingGuiViewModel);
        }
        public virtual void SetVoiceValueHandler(SetVoiceValueCommand command)
        {
            SetVoiceValue(command.Sender as PlayerSettingGuiViewModel);
        }
        public virtual void SetEnableShakeHandler(SetEnableShakeCommand command)
        {
            SetEnableShake(command.Sender as PlayerSettingGuiViewModel);
        }
    }
}
