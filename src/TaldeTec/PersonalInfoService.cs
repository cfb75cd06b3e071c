/*
 * Wraps the personal info REST endpoints and caches the last fetched PersonalInfoDto. A flag marks
 * the cache stale after a logout event or a settings post, and GetPersonalInfo refetches whenever
 * the cache is empty or that flag is set. Setup publishes the instance through the static Instance
 * field, and Loaded subscribes to logout events.
 */
using UniRx;
using System;
using Newtonsoft.Json;
using UnityEngine;
using System.Threading.Tasks;
using uFrame.IOC;


namespace TaldeTec
{
    public class PersonalInfoService : uFrame.Kernel.SystemService
    {
        #region Services
        [Inject]
        public RestService RestService { get; set; }
        #endregion

        #region Member
        private PersonalInfoDto mUserDto = null;
        /// <summary>
        /// Nothing shown resets this flag to false, so after the first logout or settings post
        /// every GetPersonalInfo call goes to the server.
        /// </summary>
        private bool isSetPersonalInfo = false;
        public static PersonalInfoService Instance;
        #endregion

        #region Method
        public override void Setup()
        {
            base.Setup();
            Instance = this;
        }

        public override void Loaded()
        {
            base.Loaded();
            this.OnEvent<LogoutEvent>().Subscribe(Logout);
        }

        private void Logout(LogoutEvent ent)
        {
            isSetPersonalInfo = true;
        }
        #endregion

        #region Command
        public async Task<PersonalInfoDto> GetPersonalInfo()
        {
            // When the request fails, the previous cached value, which may still be null, is
            // returned unchanged.
            if (mUserDto == null || isSetPersonalInfo)
            {
                AbpRestResult<PersonalInfoDto> result = await RestService.Get<PersonalInfoDto>("/services/app/PersonalInfo/GetPersonalInfo", null);
                if (result.Success)
                {
                    mUserDto = result.Result;
                }
            }
            return mUserDto;
        }

        public async Task<PersonalInfoDto> GetPersonalInfoNow()
        {
            // Always calls the server and returns result.Result even when Success is false.
            AbpRestResult<PersonalInfoDto> result = await RestService.Get<PersonalInfoDto>("/services/app/PersonalInfo/GetPersonalInfo", null);
            return result.Result;
        }

        public async Task<bool> SettingPersonalInfo(PersonalInfoDto user)
        {
            if (user == null)
            {
                return false;
            }

            // The flag is set before the post, so the next GetPersonalInfo refetches even if the
            // post fails; a null user returned false earlier and left the flag untouched.
            isSetPersonalInfo = true;
            string json = JsonConvert.SerializeObject(user);
            AbpRestResult<PersonalInfoDto> result = await RestService.Post<PersonalInfoDto>("/services/app/PersonalInfo/SetPersonalInfo", json);
            return result.Success;
        }

        public async Task<bool> GetIsChangedNickname()
        {
            AbpRestResult<bool> result = await RestService.Get<bool>("/services/app/PersonalInfo/GetIsChangedNickname", null);
            if (result.Success)
            {
                return result.Result;
            }
            // A failed request is reported as false, which callers cannot tell apart from a server
            // answer of false.
            return false;
        }

        #endregion
    }
}
