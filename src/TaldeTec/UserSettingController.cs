/*
 * Keeps the user's sound-effect and shake settings in step with a remote configuration service.
 * Loaded creates one shared view model named "Singleton". Setup then subscribes so that every
 * LoginEvent fetches both settings again into that shared model. Each view model also fetches them
 * when it is initialized. Changing either setting posts its new value back to the service.
 */
using System.Runtime.CompilerServices;
using Assets.Code.UserCenter.Services;
using UnityEngine;
using uFrame.IOC;
using UniRx;

namespace TaldeTec
{
    public class UserSettingController : UserSettingControllerBase
    {
        [Inject]
        public RestService RestService { get; set; }

        public UserSettingViewModel SingletonVM { get;private set; }

        public override void Loaded()
        {
            base.Loaded();
            // The LoginEvent subscription in Setup reads this property when an event arrives, so
            // the model must already exist by then.
            SingletonVM = (UserSettingViewModel) this.Create("Singleton");
        }

        public override void Setup()
        {
            base.Setup();
            // The settings asked for at start fail without a token, so a login asks again.
            this.OnEvent<LoginEvent>().Subscribe(evt => GetUserSetting(SingletonVM));
        }

        public override void InitializeUserSetting(UserSettingViewModel viewModel)
        {
            base.InitializeUserSetting(viewModel);
            GetUserSetting(viewModel);
        }

        public override async void SetEnableSoundEffect(UserSettingViewModel viewModel)
        {
            base.SetEnableSoundEffect(viewModel);
            // The bool is put into the query string by string.Format, so the service receives
            // "True" or "False".
            var url = string.Format("/services/app/Configuration/SetEnableSoundEffect?enableSoundEffect={0}", viewModel.EnableSoundEffect);
            await RestService.Post<string>(url);
        }

        public override async void SetEnableShake(UserSettingViewModel viewModel)
        {
            base.SetEnableShake(viewModel);
            var url = string.Format("/services/app/Configuration/SetEnableShake?enableShake={0}", viewModel.EnableShake);
            await RestService.Post<string>(url);
        }

        /// <summary>
        /// Runs two GETs one after another, and the second starts only after the first completes. A
        /// failed result leaves that property as it was, so one failure does not block the other
        /// setting.
        /// </summary>
        private async void GetUserSetting(UserSettingViewModel viewModel)
        {
            var url = "/services/app/Configuration/GetEnableSoundEffect";
            var restResult = await RestService.Get<bool>(url);
            if (restResult.Success)
            {
                viewModel.EnableSoundEffect = restResult.Result;
            }
            url = "/services/app/Configuration/GetEnableShake";
            // The result variable is reused because both calls are Get<bool> and return the same
            // type.
            restResult = await RestService.Get<bool>(url);
            if (restResult.Success)
            {
                viewModel.EnableShake = restResult.Result;
            }
        }
    }
}
