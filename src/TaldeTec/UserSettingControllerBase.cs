namespace TaldeTec
{
    using System.Collections.Generic;
    using System;
    using UniRx;
    using UnityEngine;
    using Newtonsoft.Json.Linq ;
    
    
    /// <summary>
    /// This class provides a base for the UserSettingController class, which could contains Generator only code.  You should not modify this class.  To add/override methods, modify the UserSettingController class instead.

    /// </summary>
    public class UserSettingControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<UserSettingViewModel> _UserSettingViewModelManager;

        public UserSettingControllerBase()
        {
        }

        /// <summary>
        /// Injected under the name "UserSetting". If nothing is bound under it, the field stays
        /// null and the members below throw.
        /// </summary>
        [uFrame.IOC.Inject("UserSetting")]
        public uFrame.MVVM.ViewModels.IViewModelManager<UserSettingViewModel> UserSettingViewModelManager
        {
            get
            {
                return _UserSettingViewModelManager;
            }
            set
            {
                _UserSettingViewModelManager = value;
            }
        }
        
        /// <summary>
        /// The ViewModels collection contains all ViewModel instances associated with this controller
        /// </summary>
        public IEnumerable<UserSettingViewModel> UserSettingViewModels
        {
            get
            {
                // Throws if the manager was never injected.
                return UserSettingViewModelManager.ViewModels;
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
            
            // This is a direct cast, so a view model of another type throws InvalidCastException.
            this.InitializeUserSetting((UserSettingViewModel)viewModel);
        }
        
        public virtual UserSettingViewModel CreateUserSetting()
        {
            // Each call supplies a fresh GUID string as the identifier.
            return (UserSettingViewModel)Create(System.Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new UserSettingViewModel(EventAggregator);
        }
        
        public virtual void InitializeUserSetting(UserSettingViewModel viewModel)
        {
            // The sound and shake commands are wired before the model is registered. Skipping the
            // base call in an override leaves both without an action.
            viewModel.SetEnableSoundEffect.Action = SetEnableSoundEffectHandler;
            viewModel.SetEnableShake.Action = SetEnableShakeHandler;
            UserSettingViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);

            // Removal comes after the base disposal, so the model is still listed during it.
            UserSettingViewModelManager.Remove(viewModel);
        }

        /// <summary>
        /// Handler for SetEnableSoundEffect Command.
        /// </summary>
        public virtual void SetEnableSoundEffect(UserSettingViewModel viewModel)
        {
        }
        /// <summary>
        /// Handler for SetEnableShake Command.
        /// </summary>
        public virtual void SetEnableShake(UserSettingViewModel viewModel)
        {
        }

        public virtual void SetEnableSoundEffectHandler(SetEnableSoundEffectCommand command)
        {
          
            // The "as" cast gives SetEnableSoundEffect null when the sender is not a
            // UserSettingViewModel.
            SetEnableSoundEffect(command.Sender as UserSettingViewModel);
        }
        public virtual void SetEnableShakeHandler(SetEnableShakeCommand command)
        {
          
            // SetEnableShake likewise receives null for a sender of any other type.
            SetEnableShake(command.Sender as UserSettingViewModel);
        }
    }
}
