/*
 * Keeps three player settings, shake and the music and voice volumes, in step between the settings
 * view model, SettingService and server configuration endpoints. Setup subscribes to login and
 * logout events, and InitializePlayerSettingGui stores the view model and loads the values; both
 * event handlers reload through that stored view model. The Set methods copy a changed view model
 * value into SettingService and then post it to the server. Loading does nothing until a view
 * model has been stored.
 */
using UnityEngine;
using uFrame.MVVM.Services;
using UniRx;
using uFrame.IOC;
using UFrame.CSharp;
using TaldeTec;

namespace TaldeTec{
    public class PlayerSettingGuiController : PlayerSettingGuiControllerBase {
        private PlayerSettingGuiViewModel _playerSettingGuiViewModel;
	    public PlayerSettingGuiController()
	    {
	    }
        [Inject]
        public RestService RestService { get; set; }
        [Inject]
        public SettingService SettingService { get; set; }
        public PlayerSettingGuiViewModel PlayerSettingVM { get; private set; }
        public override void Loaded()
        {
            base.Loaded();
            PlayerSettingVM = (PlayerSettingGuiViewModel)Create("PlayerSetting");
        }

        public override void Setup()
        {
            base.Setup();
            this.OnEvent<LoginEvent>().Subscribe(Login);
            this.OnEvent<LogoutEvent>().Subscribe(Logout);

        }

        public override void InitializePlayerSettingGui(PlayerSettingGuiViewModel viewModel)
        {
            base.InitializePlayerSettingGui(viewModel);
            // Stored before loading because GetUsetSetting returns early while this field is null,
            // and the login and logout handlers reuse it.
            _playerSettingGuiViewModel = viewModel;
            GetUsetSetting(viewModel);
        }

        public override async void SetMusicValue(PlayerSettingGuiViewModel viewModel)
        {
            InspectorUtility.Trace();
            base.SetMusicValue(viewModel);
            UnityEngine.Debug.Log("SetMusic "+viewModel.MusicValue);
            // SettingService is updated before the request is sent, so the local volume changes
            // whatever the post returns; the response is awaited but not read.
            SettingService.MusicVolume = viewModel.MusicValue;
            var url = string.Format("/services/app/Configuration/SetMusicValue?value={0}", viewModel.MusicValue);
            var response = await RestService.Post<string>(url);
        }

        public override async void SetVoiceValue(PlayerSettingGuiViewModel viewModel)
        {
            InspectorUtility.Trace();
            base.SetVoiceValue(viewModel);
            UnityEngine.Debug.Log("SetVoice " + viewModel.VoiceValue);
            SettingService.VoiceVolume = viewModel.VoiceValue;
            // Appending string.Empty turns the value into text before formatting; the shake URL
            // below uses the same pattern, where a bool becomes "True" or "False".
            var url = string.Format("/services/app/Configuration/SetVoiceValue?value={0}", viewModel.VoiceValue+string.Empty);
            var response = await RestService.Post<string>(url);
        }

        public override async void SetEnableShake(PlayerSettingGuiViewModel viewModel)
        {
            InspectorUtility.Trace();
            base.SetEnableShake(viewModel);
            UnityEngine.Debug.Log("SetShake");

            SettingService.Shake = viewModel.EnableShake;

            var url = string.Format("/services/app/Configuration/SetEnableShake?enableShake={0}", viewModel.EnableShake+string.Empty);
            var response = await RestService.Post<string>(url);
        }

        async void GetUsetSetting(PlayerSettingGuiViewModel viewModel)
        {
            if (_playerSettingGuiViewModel == null)
            {
                return;
            }

            // A logged-out player sees shake on and both volumes at 1; only the view model is
            // reset here, and SettingService keeps its current values.
            if (!UserService.Instance.IsLogin())
            {
                viewModel.EnableShake = true;
                viewModel.MusicValue = 1;
                viewModel.VoiceValue = 1;
                return;
            }

            InspectorUtility.Trace();
            var url = "/services/app/Configuration/GetEnableShake";
            // The three reads run one after another; each value goes to both the view model and
            // SettingService only when its response reports success, otherwise the previous value
            // stays.
            var response = await RestService.Get<bool>(url);
            if (response.Success)
            {
                viewModel.EnableShake = response.Result;
                SettingService.Shake = response.Result;
            }

            url = "/services/app/Configuration/GetMusicValue";
            var response2 = await RestService.Get<float>(url);
            if (response2.Success)
            {
                viewModel.MusicValue = response2.Result;
                SettingService.MusicVolume = response2.Result;
            }

            url = "/services/app/Configuration/GetVoiceValue";
            var response3 = await RestService.Get<float>(url);
            if (response3.Success)
            {
                viewModel.VoiceValue = response3.Result;
                SettingService.VoiceVolume = response3.Result;
            }

        }

        /// <summary>
        /// Login and logout both reload, so the view shows server values after login and defaults
        /// after logout.
        /// </summary>
        private void Login(LoginEvent evt)
        {
            GetUsetSetting(_playerSettingGuiViewModel);
        }


        private void Logout(LogoutEvent evt)
        {
            GetUsetSetting(_playerSettingGuiViewModel);
        }
	}
}
